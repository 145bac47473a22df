using System;

using Dorrinex.App.Global.IniSettings;

using DevExpress.XtraTab;


namespace Dorrinex.App.Anl.IniSettings
{
    /// <summary>
    /// Description of AnlSettingsTabControlProvider.
    /// </summary>
    public class AnlSettingsTabControlProvider : ISettingsTabControlProvider, IDisposable
    {

        #region ISettingsTabControlProvider

        /// <summary>
        /// Erstellen der Baumansicht
        /// </summary>
        public TreeNodeCategory GetTreeNodes(int parentNodeId, ref int absoluteId)
        {
            // The root and its child each take the current absoluteId and advance it by one, so the
            // next provider goes on with an unused id. The child keeps Id 0, which SelectPages uses
            // to recognise the "Allgemein" node.
            TreeNodeCategory result = new TreeNodeCategory(null, "DORRINEX Anlagenbuchhaltung", parentNodeId, absoluteId++);

            result.Children.Add(new TreeNodeCategory(result, "Allgemein", 0, absoluteId++));
            return result;
        }

        /// <summary>
        /// Untersteuerung erstellen
        /// </summary>
        public SettingsUserControlTemplate GetUserControl(bool showLocal, bool showGlobal)
        {
            return new UserControlAnl(showLocal, showGlobal);
        }


        #endregion
        #region IDisposable

        public void Dispose()
        {

        }

        #endregion

    }
}
