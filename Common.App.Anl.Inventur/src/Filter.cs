using System;
using System.ComponentModel;
using System.Linq;

namespace Common.App.Anl.Inventur
{
    /// <summary>
    /// Filter of the inventory view. Konten and Standorte are text lists of numbers separated by
    /// ';', for example "420;480"; an empty list does not filter. Every change is reported through
    /// PropertyChanged and through the property's own Changed event, so bound controls and the view
    /// follow it; bindings that do not listen to INotifyPropertyChanged (Mono's) use the events.
    /// </summary>
    public class Filter : INotifyPropertyChanged
    {
        private string konten = "";
        private string standorte = "";
        private bool mitAbweichungen;
        private bool mitKommentar;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler KontenChanged;
        public event EventHandler StandorteChanged;
        public event EventHandler MitAbweichungenChanged;
        public event EventHandler MitKommentarChanged;

        /// <summary>
        /// FiBu-Konten, z. B. "420;480"
        /// </summary>
        public string Konten
        {
            get { return konten; }
            set { SetValue(ref konten, value ?? "", nameof(Konten), KontenChanged); }
        }

        /// <summary>
        /// Standortnummern, z. B. "1;4"
        /// </summary>
        public string Standorte
        {
            get { return standorte; }
            set { SetValue(ref standorte, value ?? "", nameof(Standorte), StandorteChanged); }
        }

        /// <summary>
        /// Nur Wirtschaftsgüter mit Abweichungen
        /// </summary>
        public bool MitAbweichungen
        {
            get { return mitAbweichungen; }
            set { SetValue(ref mitAbweichungen, value, nameof(MitAbweichungen), MitAbweichungenChanged); }
        }

        /// <summary>
        /// Nur Wirtschaftsgüter mit Kommentar aus der Inventur
        /// </summary>
        public bool MitKommentar
        {
            get { return mitKommentar; }
            set { SetValue(ref mitKommentar, value, nameof(MitKommentar), MitKommentarChanged); }
        }

        /// <summary>
        /// Appends the account to Konten unless it is listed already.
        /// </summary>
        public void AddKonto(ulong konto)
        {
            Konten = AddNummer(Konten, konto);
        }

        /// <summary>
        /// Appends the location to Standorte unless it is listed already.
        /// </summary>
        public void AddStandort(ulong standort)
        {
            Standorte = AddNummer(Standorte, standort);
        }

        /// <summary>
        /// The numbers of a list; parts that are not numbers are ignored.
        /// </summary>
        public static ulong[] GetNummern(string liste)
        {
            return liste.Split(';')
                .Select(teil => UInt64.TryParse(teil.Trim(), out ulong nummer) ? (ulong?)nummer : null)
                .Where(nummer => nummer.HasValue)
                .Select(nummer => nummer.Value)
                .ToArray();
        }

        private static string AddNummer(string liste, ulong nummer)
        {
            if (GetNummern(liste).Contains(nummer))
            {
                return liste;
            }
            return liste.Trim().Length == 0 ? nummer.ToString() : liste.TrimEnd(';', ' ') + ";" + nummer;
        }

        private void SetValue<T>(ref T field, T value, string propertyName, EventHandler changed)
        {
            if (!Equals(field, value))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
