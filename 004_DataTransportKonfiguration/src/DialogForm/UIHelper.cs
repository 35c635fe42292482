/*
 * Sets up the columns of a data grid so that three known properties are shown in a fixed order and
 * every other column is hidden. Each column's resulting settings can be written to the console
 * when debug output is switched on.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace DataTransportKonfiguration.DialogForm
{
    public class UIHelper
    {
        public static void DataGridColumsToDisplay(DataGridView gridView)
        {
            foreach (DataGridViewColumn colum in gridView.Columns)
            {
                // These defaults are applied to every column first; the branches below override
                // AutoSizeMode only for the source type and SystemId columns, so Navn keeps sizing
                // without its header.
                colum.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                colum.Resizable = DataGridViewTriState.True; 

                if (colum.DataPropertyName == "KildeSystemTypeNavn")
                {
                    colum.HeaderText = "Kilde";
                    colum.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    // Display indexes 0, 1 and 2 give the on-screen order Kilde, SystemId, Navn,
                    // whatever order the columns arrive in.
                    colum.DisplayIndex = 0;
                    colum.ToolTipText = "Kilde system type";

                }
                else if (colum.DataPropertyName == "SystemId")
                {
                    colum.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    colum.DisplayIndex = 1;
                    colum.ToolTipText = "SystemID = Bogføringskreds for IndFak og RejsUD.";
                }
                else if (colum.DataPropertyName == "Navn")
                {
                    colum.DisplayIndex = 2;
                    colum.MinimumWidth = 20; 

                }
                else
                {
                    // A column bound to any other property, or with an empty DataPropertyName, is
                    // hidden rather than removed.
                    colum.Visible = false;
                }

                PrintLogColumnValues(colum, "dataGridViewSelectedDatasaet");
            }
        }


        /// <summary>
        /// For at få vist logs skal console udskriften sættes til at være true i konfigurationsfilen
        /// <add key="DebugMode" value="true" />
        /// </summary>
        public static void PrintLogColumnValues(DataGridViewColumn colum, string type)
        {
            // The setting must match exactly and case-sensitively; a missing DebugMode key gives
            // null, so nothing is printed.
            if (ConfigurationManager.AppSettings.Get("DebugMode") == "true")
            {
                Console.WriteLine(
                    type + ": DataPropertyName: '{0}', Name: '{1}', AutoSizeMode:'{2}', Resizable: '{3}' DisplayIndex: '{4}', Visible: '{5}', Width:  '{6}'.",
                    colum.DataPropertyName, colum.Name, colum.AutoSizeMode, colum.Resizable,
                    colum.DisplayIndex, colum.Visible, colum.Width);
            }
        }
    }

}
