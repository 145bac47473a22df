using System;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
    /// <summary>
    /// <para>AnlConnectionManager übernimmt die Liegenschaftsdienste vom Typ AnlConnection</para>
    /// </summary>
    public class AnlConnectionManager
    {
        /// <summary>
        /// <para>Static Methode, um eine IAnlConnection zu erstellen.</para>
        /// </summary>
        /// <returns>Die erstellte IAnlConnection</returns>
        public static IAnlConnection CreateConnection()
        {
            IAnlConnection iac = null;
            Type type = null;

            try
            {
                // The type is resolved by name at runtime, so this project needs no compile-time
                // reference to that assembly. Type.GetType returns null rather than throwing when
                // the type or assembly is not found, which the null check below covers.
                type = Type.GetType("Dorrinex.Cli.Anl.AnlConnection,Dorrinex.Cli.Anl");
            }
            catch(Exception e)
            {
                throw e;
            }

            if (type != null)
            {
                // [NetCore] Typen existieren in der .NetCore Core Lib nicht mehr
                // WORKAROUND: Exceptions & Activator
                iac = Activator.CreateInstance(type) as IAnlConnection;

                // The "as" cast yields null when the loaded type does not implement
                // IAnlConnection, so this is reported separately from a load failure.
                if (iac == null)
                {
                    throw new Exception("Instanz von AnlConnection konnte nicht erstellt werden");
                }
            }
            else
            {
                throw new Exception("Der Typ AnlConnection konnte nicht geladen werden");
            }

            return iac;
        }
    }
}
