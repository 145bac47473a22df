namespace Common.Business.Anl.Inventur
{
    using System;

    /// <summary>
    /// Stellt das FilterItem für den Filter der Inventuren dar.
    /// </summary>
    public class InventurFilterItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InventurFilterItem"/> class.
        /// </summary>
        public InventurFilterItem()
        {
            // This constructor makes the "show all" entry. Its date stays MinValue, so ToString
            // shows only the name.
            this.Name = "Alle Inventuren";
            this.ShowAll = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InventurFilterItem"/> class.
        /// </summary>
        /// <param name="mitarbeiter">Mitarbeiter</param>
        /// <param name="name">Name</param>
        /// <param name="uuid">UID</param>
        /// <param name="datumErfasst">Erfassungsdatum</param>
        /// <param name="standortNummer">StandortNummer</param>
        public InventurFilterItem(string mitarbeiter, string name, string uuid, DateTime datumErfasst, ulong standortNummer)
        {
            // This constructor makes a filter entry for one inventory, given by the employee, date
            // and location passed in.
            this.ShowAll = false;
            this.Name = name;
            this.Mitarbeiter = mitarbeiter;
            this.UUID = uuid;
            this.DatumErfasst = datumErfasst;
            this.StandortNummer = standortNummer;
        }

        /// <summary>
        /// Gets a value indicating whether ShowAll
        /// </summary>
        public bool ShowAll { get; private set; }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets Mitarbeiter
        /// </summary>
        public string Mitarbeiter { get; private set; }

        /// <summary>
        /// Gets or sets UUID
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// Gets or sets StandortNummer
        /// </summary>
        public ulong StandortNummer { get; set; }

        /// <summary>
        /// Gets or sets DatumErfasst
        /// </summary>
        public DateTime DatumErfasst { get; set; }

        /// <summary>
        /// Gibt den Anzeigetext zurück
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // The display text depends on the data. With an employee it is "Name vom dd.MM.yyyy,
            // Mitarbeiter". With only a date it is "Name vom dd.MM.yyyy". With neither it is just
            // the name.
            if (!string.IsNullOrEmpty(this.Mitarbeiter))
            {
                return string.Format("{0} vom {1}, {2}", this.Name, this.DatumErfasst.ToString("dd.MM.yyyy"), this.Mitarbeiter);
            }

            return this.DatumErfasst > DateTime.MinValue
                ? string.Format("{0} vom {1}", this.Name, this.DatumErfasst.ToString("dd.MM.yyyy"))
                : this.Name;
        }
    }
}
