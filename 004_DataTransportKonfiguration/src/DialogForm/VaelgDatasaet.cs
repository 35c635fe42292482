/*
 * Lets the user move data sets between an available grid and a selected grid as a wizard step, and
 * writes the selected list back to StateEntity. A forward Reload reads the groups from
 * StateEntity, rebuilds both lists and binds them; the selected side is prefilled from an existing
 * install database. A Reload in any other direction keeps both lists as they are. Tilføj and Fjern
 * move the highlighted rows between the two lists by button, double-click or Space, then rebind
 * both grids, recount, and set Next from the selected count. Filtrer binds a filtered copy of the
 * available list until Ryd, or the next move, rebinds the full list.
 */
namespace DataTransportKonfiguration.DialogForm
{
    using SetupUtil.DialogForm;
    using SetupUtil.ServiceReferenceDataTransportService;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    public class VaelgDatasaet : BaseDialog
    {
        /// <summary>
        /// Group array read from StateEntity on each forward Reload; each group's Datasaet is
        /// mapped into the available list.
        /// </summary>
        private DataSaetGruppe[] _dataSaetGruppeList;
        /// <summary>
        /// Data sets chosen for transfer, bound to the right-hand grid and handed to StateEntity
        /// after each move.
        /// </summary>
        private List<DatasaetVis> _datasaetSelectedList;
        /// <summary>
        /// Data sets still available, bound to the left-hand grid; an item sits in this list or in
        /// the selected list, not both.
        /// </summary>
        private List<DatasaetVis> _datasaetAktivList;

        /// <summary>
        /// Designer-created controls; the count labels, the status label and buttonGodkend start
        /// hidden.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private DataGridView dataGridViewVaelgDatasaet;
        private Label labelDatakildeValgt;
        private Button buttonGodkend;
        private BindingSource vaelgDatasaetBindingSource;
        private DataGridView dataGridViewSelectedDatasaet;
        private Button buttonTilfoejSelectede;
        private BindingSource bindingSource2;
        private Button buttonFjern;
        private Label labelCountSelected;
        private Label labelCountAvailable;
        private Label labelStatusSendDatasaet;
        private Label labelValgte;
        private Button buttonSearch;
        private TextBox textBoxSearch;
        private Button buttonRydFilter;
        private Label labelUdvaelg;
        private Label labelDatabaseInfo;
        private DataGridViewCheckBoxColumn ColumnVaelg;
        private DataGridViewTextBoxColumn KildeNavn;
        private DataGridViewTextBoxColumn ColumnNavn;
        private DataGridViewTextBoxColumn ColumnId;
        private DataGridViewTextBoxColumn ColumnKildeType;

        public VaelgDatasaet()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Creates the two lists only on the first call and reuses them afterwards, because
        /// LoadActiveDataSaet clears them instead of replacing them.
        /// </summary>
        private void HentDataSaetInformationAndLoadData()
        {
            if (this._datasaetSelectedList == null)
            {
                this._datasaetSelectedList = new List<DatasaetVis>();
            }

            if (this._datasaetAktivList == null)
            {
                this._datasaetAktivList = new List<DatasaetVis>();
            }

            this.dataGridViewSelectedDatasaet.AutoGenerateColumns = true;

            // Read again on every forward Reload, so groups changed in an earlier step are picked
            // up.
            this._dataSaetGruppeList = this.StateEntity.DataSaetGruppeList;
        }

        /// <summary>
        /// Button status and the database label are refreshed in every direction, but the lists are
        /// rebuilt only when moving forward; going back to this step keeps the user's choices.
        /// </summary>
        public override void Reload(DialogDirection direction)
        {
            this.CheckAndUpdateNextButtonStatus();
            // Shows server and database joined by a backslash with a trailing period, e.g. server
            // "SRV01" and database "DT" give "SRV01\DT.".
            this.labelDatabaseInfo.Text = string.Format("{0}\\{1}.", this.StateEntity.InstallDatabaseServerName, this.StateEntity.InstallDatabaseName);
            if (direction == DialogDirection.Forward)
            {
                this.HentDataSaetInformationAndLoadData();
                this.InitializeDialog();
            }

            this.dataGridViewVaelgDatasaet.Focus();
        }

        private void CheckAndUpdateNextButtonStatus()
        {
            this.OverruleButtonStatus();
        }

        /// <summary>
        /// Passes true to both OnLast and OnNext on every Reload, whatever the selected count; only
        /// Tilføj and Fjern pass the count check.
        /// </summary>
        private void OverruleButtonStatus()
        {
            this.OnLast(EventArgs.Empty, true);
            this.OnNext(EventArgs.Empty, true);
        }

        /// <summary>
        /// The lists must be filled before UpdateCounters reads their counts and before the column
        /// layout is applied to the bound grids.
        /// </summary>
        private void InitializeDialog()
        {
            this.LoadActiveDataSaet();
            this.UpdateCounters();

            UIHelper.DataGridColumsToDisplay(this.dataGridViewVaelgDatasaet);
            UIHelper.DataGridColumsToDisplay(this.dataGridViewSelectedDatasaet);
        }

        /// <summary>
        /// Returns without change when something is already selected, so existing selections are
        /// never duplicated; when called from LoadActiveDataSaet the list has just been cleared.
        /// </summary>
        private void LoadExistingDatabaseDatasaet()
        {
            if (this._datasaetSelectedList.Count > 0)
            {
                return;
            }

            // Only a true value loads the existing database's data sets; otherwise the selected
            // list stays empty.
            if (this.StateEntity.IsExistingInstallDatabase == true)
            {
                foreach (var existingDatabaseDataSaet in this.StateEntity.ExistingDatabaseDatasaetList)
                {
                    var tmpSelectedDataSetVis = new DatasaetVis(
                        existingDatabaseDataSaet.KildeSystemTypeID,
                        existingDatabaseDataSaet.SystemId,
                        existingDatabaseDataSaet.Navn,
                        existingDatabaseDataSaet.KildeSystemTypeNavn
                    );

                    this._datasaetSelectedList.Add(tmpSelectedDataSetVis);

                    // Fjern allerede valgte datasæt fra tilgængelige datasæt
                    foreach (var aktivDataSaet in this._datasaetAktivList)
                    {
                        // A match needs both SystemId and KildeSystemTypeID to agree, and only the
                        // first match is removed.
                        if (aktivDataSaet.SystemId == existingDatabaseDataSaet.SystemId &&
                            aktivDataSaet.KildeSystemTypeID == existingDatabaseDataSaet.KildeSystemTypeID)
                        {
                            this._datasaetAktivList.Remove(aktivDataSaet);
                            // Stops the enumeration right after Remove, since continuing a foreach
                            // over a list that has just changed throws.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds both lists from scratch: all mapped data sets first, then the existing-database
        /// ones moved to the selected side, then both grids rebound.
        /// </summary>
        private void LoadActiveDataSaet()
        {
            // Clear lists, if they allready contain items
            this._datasaetAktivList.Clear();
            this._datasaetSelectedList.Clear();

            DatasaetUtil datasaetUtil = new DatasaetUtil();

            foreach (var item in this._dataSaetGruppeList)
            {
                // Each group's Datasaet is mapped together with the full group array, and the
                // results are concatenated in group order.
                List<DatasaetVis> mappedDataSaetList = datasaetUtil.MapDataSaetToDatasaetVis(item.Datasaet, _dataSaetGruppeList);
                this._datasaetAktivList.AddRange(mappedDataSaetList);
            }

            this.LoadExistingDatabaseDatasaet();

            // Defaultvalue, datasaet is always added and will not be shown.
            var tmpSelectedDataSetVis = new DatasaetVis(1, "999999", "SLET mig", "RejsVaek");
            // The selected grid is first bound while the list holds this one extra item; it is
            // removed and the grid rebound right after, so the list ends with only the
            // existing-database data sets.
            this._datasaetSelectedList.Add(tmpSelectedDataSetVis);

            // Unbinding first makes the next assignment a real change, so the grid rebuilds its
            // rows from the list's current contents.
            this.dataGridViewVaelgDatasaet.DataSource = null;
            this.RefreshPosition(this._datasaetAktivList);
            this.dataGridViewVaelgDatasaet.DataSource = this._datasaetAktivList;

            this.dataGridViewSelectedDatasaet.DataSource = null;
            this.RefreshPosition(this._datasaetSelectedList);
            this.dataGridViewSelectedDatasaet.DataSource = this._datasaetSelectedList;

            this._datasaetSelectedList.Remove(tmpSelectedDataSetVis);
            this.dataGridViewSelectedDatasaet.DataSource = null;
            this.dataGridViewSelectedDatasaet.DataSource = this._datasaetSelectedList;

            UIHelper.DataGridColumsToDisplay(this.dataGridViewVaelgDatasaet);
        }

        /// <summary>
        /// Mono keeps the CurrencyManager of a list at its old position when the list shrinks, and
        /// a grid bound to that list again then throws; refreshed, the manager follows the list.
        /// </summary>
        private void RefreshPosition(List<DatasaetVis> list)
        {
            ((CurrencyManager)this.BindingContext[list]).Refresh();
        }

        /// <summary>
        /// The hidden Godkend button only returns focus to the available grid.
        /// </summary>
        private void buttonGodkend_Click(object sender, EventArgs e)
        {
            this.dataGridViewVaelgDatasaet.Focus();
        }

        private void TilfoejSelectede_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.buttonTilfoejSelectede_Click(sender, e);
        }

        /// <summary>
        /// Entry point for the Tilføj button, for double-click on the available grid and for Space
        /// on it.
        /// </summary>
        private void buttonTilfoejSelectede_Click(object sender, EventArgs e)
        {
            // Throw datasaet on successlist and remove from available
            // The bound items are taken first: a row's DataBoundItem is read by index, which
            // moves as items are removed.
            foreach (var boundItem in this.dataGridViewVaelgDatasaet.SelectedRows.Cast<DataGridViewRow>().Select(row => row.DataBoundItem).ToList())
            {
                // Under a filter the grid is bound to a copy, but the copy holds the same
                // DatasaetVis objects, so Remove on the available list still finds them.
                DatasaetVis datasaetViweModel = (DatasaetVis)boundItem;

                // Tilføj kun datasæt hvis der ikke allerede er valgt de samme
                if (!this._datasaetSelectedList.Contains(datasaetViweModel))
                {
                    this._datasaetSelectedList.Add(datasaetViweModel);
                }

                this._datasaetAktivList.Remove(datasaetViweModel);
            }

            // Next is enabled only while at least one data set is selected.
            var status = this._datasaetSelectedList.Count > 0;
            this.OnNext(System.EventArgs.Empty, status);
            this.UpdateCounters();

            // Rebinding to the full available list also drops any active filter.
            this.RefreshDataGridViews();
            this.dataGridViewVaelgDatasaet.Focus();

            this.StateEntity.SelectedDatasaetList = this._datasaetSelectedList;
            this.StateEntity.IsKildeDatasaetListSelected = true;
        }

        /// <summary>
        /// Entry point for the Fjern button, for double-click on the selected grid and for Space on
        /// it; it mirrors Tilføj in the other direction.
        /// </summary>
        private void buttonFjern_Click(object sender, EventArgs e)
        {
            // Fjern datasæt fra gennemført og flyt tilbage i _datasaetAktivList
            foreach (var boundItem in this.dataGridViewSelectedDatasaet.SelectedRows.Cast<DataGridViewRow>().Select(row => row.DataBoundItem).ToList())
            {
                DatasaetVis datasaetViweModel = (DatasaetVis)boundItem;
                this._datasaetSelectedList.Remove(datasaetViweModel);

                // Kun tilfoej hvis datasaet ikke allerede er tilgaengeligt
                if (!this._datasaetAktivList.Contains(datasaetViweModel))
                {
                    this._datasaetAktivList.Add(datasaetViweModel);
                }
            }

            // Removing the last selected data set disables Next.
            var status = this._datasaetSelectedList.Count > 0;
            this.OnNext(System.EventArgs.Empty, status);
            this.UpdateCounters();

            this.RefreshDataGridViews();

            // Marked as selected even when the list has just become empty.
            this.StateEntity.SelectedDatasaetList = this._datasaetSelectedList;
            this.StateEntity.IsKildeDatasaetListSelected = true;
        }

        private void UpdateCounters()
        {
            // Invariant culture keeps the digits free of culture-specific formatting.
            this.labelCountAvailable.Text = this._datasaetAktivList.Count.ToString(CultureInfo.InvariantCulture);
            this.labelCountSelected.Text = this._datasaetSelectedList.Count.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Each grid is unbound, its CurrencyManager refreshed, then rebound, in that order for
        /// both lists.
        /// </summary>
        private void RefreshDataGridViews()
        {
            // Opdater grids
            this.dataGridViewSelectedDatasaet.DataSource = null;
            this.RefreshPosition(this._datasaetSelectedList);
            this.dataGridViewSelectedDatasaet.DataSource = this._datasaetSelectedList;

            this.dataGridViewVaelgDatasaet.DataSource = null;
            this.RefreshPosition(this._datasaetAktivList);
            this.dataGridViewVaelgDatasaet.DataSource = this._datasaetAktivList;

            UIHelper.DataGridColumsToDisplay(this.dataGridViewVaelgDatasaet);
            UIHelper.DataGridColumsToDisplay(this.dataGridViewSelectedDatasaet);
        }

        /// <summary>
        /// Matching is case-insensitive on Navn (substring) and on KildeSystemTypeNavn (whole
        /// value); SystemId is searched for the lowered filter as it stands. E.g. filter "Ab"
        /// becomes "ab" and matches Navn "Tabel". An empty filter matches every item, because
        /// Contains("") is true.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // datagrid filter på tekstfelt
            string filter = this.textBoxSearch.Text;

            IEnumerable<DatasaetVis> query = this._datasaetAktivList.Where(s =>
                s.Navn.ToLower().Contains(filter.ToLower()) ||
                s.KildeSystemTypeNavn.ToLower() == filter.ToLower() ||
                s.SystemId.Contains(filter.ToLower()));

            this.dataGridViewVaelgDatasaet.DataSource = null;
            // Binds a new list, so _datasaetAktivList itself is left unfiltered.
            this.dataGridViewVaelgDatasaet.DataSource = query.ToList();

            UIHelper.DataGridColumsToDisplay(this.dataGridViewVaelgDatasaet);
            UIHelper.DataGridColumsToDisplay(this.dataGridViewSelectedDatasaet);
        }

        /// <summary>
        /// Rebinds both grids to their full lists, which removes the filter; the search text is
        /// left as typed.
        /// </summary>
        private void buttonRydFilter_Click(object sender, EventArgs e)
        {
            this.RefreshDataGridViews();
        }

        /// <summary>
        /// KeyUp on the available grid: Space acts like Tilføj on the highlighted rows.
        /// </summary>
        private void VaelgDatasaet_KeyUp(object sender, KeyEventArgs e)
        {
            // Simmuler doubleclick med space
            if (e.KeyCode == Keys.Space)
            {
                this.buttonTilfoejSelectede_Click(sender, e);
            }
        }

        private void FjernSelectede_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.buttonFjern_Click(sender, e);
        }

        /// <summary>
        /// KeyUp on the selected grid: Space acts like Fjern on the highlighted rows.
        /// </summary>
        private void FjernVaelgDatasaet_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                this.buttonFjern_Click(sender, e);
            }
        }

        /// <summary>
        /// Makes Enter in the search box press Filtrer. Any exception is swallowed, including the
        /// NullReferenceException raised when the dialog has no parent form.
        /// </summary>
        private void textBoxSearch_OnEnter(object sender, EventArgs e)
        {
            try
            {
                this.ParentForm.AcceptButton = this.buttonSearch as IButtonControl;
            }
            catch (Exception)
            {
                //  fail silently
            }
        }

        private void textBoxSearch_OnLeave(object sender, EventArgs e)
        {
            // Bruges ikke i denne version
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both grids are read-only with full-row selection, and their double-click and KeyUp
        /// events feed Tilføj or Fjern. The available grid has five designer columns, with
        /// ColumnVaelg hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.labelDatabaseInfo = new Label();
            this.dataGridViewVaelgDatasaet = new DataGridView();
            this.ColumnVaelg = new DataGridViewCheckBoxColumn();
            this.KildeNavn = new DataGridViewTextBoxColumn();
            this.ColumnNavn = new DataGridViewTextBoxColumn();
            this.ColumnId = new DataGridViewTextBoxColumn();
            this.ColumnKildeType = new DataGridViewTextBoxColumn();
            this.labelUdvaelg = new Label();
            this.buttonRydFilter = new Button();
            this.buttonSearch = new Button();
            this.textBoxSearch = new TextBox();
            this.labelValgte = new Label();
            this.labelStatusSendDatasaet = new Label();
            this.labelCountSelected = new Label();
            this.labelCountAvailable = new Label();
            this.buttonFjern = new Button();
            this.buttonTilfoejSelectede = new Button();
            this.dataGridViewSelectedDatasaet = new DataGridView();
            this.buttonGodkend = new Button();
            this.labelDatakildeValgt = new Label();
            this.bindingSource2 = new BindingSource(this.components);
            this.vaelgDatasaetBindingSource = new BindingSource(this.components);
            ((ISupportInitialize)this.errProvider).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.dataGridViewVaelgDatasaet).BeginInit();
            ((ISupportInitialize)this.dataGridViewSelectedDatasaet).BeginInit();
            ((ISupportInitialize)this.bindingSource2).BeginInit();
            ((ISupportInitialize)this.vaelgDatasaetBindingSource).BeginInit();
            this.SuspendLayout();

            // panel1
            this.panel1.Controls.Add(this.labelDatabaseInfo);
            this.panel1.Controls.Add(this.dataGridViewVaelgDatasaet);
            this.panel1.Controls.Add(this.labelUdvaelg);
            this.panel1.Controls.Add(this.buttonRydFilter);
            this.panel1.Controls.Add(this.buttonSearch);
            this.panel1.Controls.Add(this.textBoxSearch);
            this.panel1.Controls.Add(this.labelValgte);
            this.panel1.Controls.Add(this.labelStatusSendDatasaet);
            this.panel1.Controls.Add(this.labelCountSelected);
            this.panel1.Controls.Add(this.labelCountAvailable);
            this.panel1.Controls.Add(this.buttonFjern);
            this.panel1.Controls.Add(this.buttonTilfoejSelectede);
            this.panel1.Controls.Add(this.dataGridViewSelectedDatasaet);
            this.panel1.Controls.Add(this.buttonGodkend);
            this.panel1.Location = new Point(11, 105);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(978, 629);
            this.panel1.TabIndex = 0;

            // labelDatabaseInfo
            this.labelDatabaseInfo.AutoSize = true;
            this.labelDatabaseInfo.Location = new Point(523, 4);
            this.labelDatabaseInfo.Name = "labelDatabaseInfo";
            this.labelDatabaseInfo.Size = new Size(87, 13);
            this.labelDatabaseInfo.TabIndex = 20;
            this.labelDatabaseInfo.Text = "<databasenavn>";

            // dataGridViewVaelgDatasaet
            this.dataGridViewVaelgDatasaet.AllowUserToAddRows = false;
            this.dataGridViewVaelgDatasaet.AllowUserToDeleteRows = false;
            this.dataGridViewVaelgDatasaet.AllowUserToOrderColumns = true;
            this.dataGridViewVaelgDatasaet.AllowUserToResizeRows = false;
            this.dataGridViewVaelgDatasaet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.dataGridViewVaelgDatasaet.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewVaelgDatasaet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVaelgDatasaet.Columns.AddRange(new DataGridViewColumn[]
            {
                this.ColumnVaelg,
                this.KildeNavn,
                this.ColumnNavn,
                this.ColumnId,
                this.ColumnKildeType
            });
            this.dataGridViewVaelgDatasaet.Location = new Point(9, 53);
            this.dataGridViewVaelgDatasaet.Name = "dataGridViewVaelgDatasaet";
            this.dataGridViewVaelgDatasaet.ReadOnly = true;
            this.dataGridViewVaelgDatasaet.RowHeadersWidth = 33;
            this.dataGridViewVaelgDatasaet.RowTemplate.Height = 18;
            this.dataGridViewVaelgDatasaet.RowTemplate.Resizable = DataGridViewTriState.True;
            this.dataGridViewVaelgDatasaet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewVaelgDatasaet.Size = new Size(438, 444);
            this.dataGridViewVaelgDatasaet.TabIndex = 2;
            this.dataGridViewVaelgDatasaet.CellContentDoubleClick += new DataGridViewCellEventHandler(this.TilfoejSelectede_CellContentDoubleClick);
            this.dataGridViewVaelgDatasaet.KeyUp += new KeyEventHandler(this.VaelgDatasaet_KeyUp);

            // ColumnVaelg
            this.ColumnVaelg.FillWeight = 50F;
            this.ColumnVaelg.HeaderText = "Vælg";
            this.ColumnVaelg.Name = "ColumnVaelg";
            this.ColumnVaelg.ReadOnly = true;
            this.ColumnVaelg.Visible = false;
            this.ColumnVaelg.Width = 38;

            // KildeNavn
            this.KildeNavn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.KildeNavn.HeaderText = "KildeNavn";
            this.KildeNavn.Name = "KildeNavn";
            this.KildeNavn.ReadOnly = true;
            this.KildeNavn.Width = 5;

            // ColumnNavn
            this.ColumnNavn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnNavn.HeaderText = "Navn";
            this.ColumnNavn.Name = "ColumnNavn";
            this.ColumnNavn.ReadOnly = true;
            this.ColumnNavn.Width = 58;

            // ColumnId
            this.ColumnId.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.ColumnId.HeaderText = "Id";
            this.ColumnId.Name = "ColumnId";
            this.ColumnId.ReadOnly = true;
            this.ColumnId.Width = 41;

            // ColumnKildeType
            this.ColumnKildeType.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.ColumnKildeType.FillWeight = 33F;
            this.ColumnKildeType.HeaderText = "Kilde";
            this.ColumnKildeType.Name = "ColumnKildeType";
            this.ColumnKildeType.ReadOnly = true;
            this.ColumnKildeType.Width = 5;

            // labelUdvaelg
            this.labelUdvaelg.AutoSize = true;
            this.labelUdvaelg.Location = new Point(11, 37);
            this.labelUdvaelg.Name = "labelUdvaelg";
            this.labelUdvaelg.Size = new Size(87, 13);
            this.labelUdvaelg.TabIndex = 19;
            this.labelUdvaelg.Text = "&Udvælg datasæt";

            // buttonRydFilter
            this.buttonRydFilter.Location = new Point(270, 8);
            this.buttonRydFilter.Name = "buttonRydFilter";
            this.buttonRydFilter.Size = new Size(35, 23);
            this.buttonRydFilter.TabIndex = 18;
            this.buttonRydFilter.Text = "&Ryd";
            this.buttonRydFilter.UseVisualStyleBackColor = true;
            this.buttonRydFilter.Click += new EventHandler(this.buttonRydFilter_Click);

            // buttonSearch
            this.buttonSearch.Location = new Point(211, 8);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(52, 23);
            this.buttonSearch.TabIndex = 17;
            this.buttonSearch.Text = "F&iltrer";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);

            // textBoxSearch
            this.textBoxSearch.Location = new Point(9, 8);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new Size(196, 20);
            this.textBoxSearch.TabIndex = 16;
            this.textBoxSearch.Enter += new EventHandler(this.textBoxSearch_OnEnter);
            this.textBoxSearch.Leave += new EventHandler(this.textBoxSearch_OnLeave);

            // labelValgte
            this.labelValgte.AutoSize = true;
            this.labelValgte.Location = new Point(516, 37);
            this.labelValgte.Name = "labelValgte";
            this.labelValgte.Size = new Size(79, 13);
            this.labelValgte.TabIndex = 3;
            this.labelValgte.Text = "&Valgte datasæt";

            // labelStatusSendDatasaet
            this.labelStatusSendDatasaet.AutoSize = true;
            this.labelStatusSendDatasaet.Location = new Point(622, 508);
            this.labelStatusSendDatasaet.Name = "labelStatusSendDatasaet";
            this.labelStatusSendDatasaet.Size = new Size(16, 13);
            this.labelStatusSendDatasaet.TabIndex = 14;
            this.labelStatusSendDatasaet.Text = "...";
            this.labelStatusSendDatasaet.Visible = false;

            // labelCountSelected
            this.labelCountSelected.AutoSize = true;
            this.labelCountSelected.Location = new Point(502, 346);
            this.labelCountSelected.Name = "labelCountSelected";
            this.labelCountSelected.Size = new Size(13, 13);
            this.labelCountSelected.TabIndex = 13;
            this.labelCountSelected.Text = "0";
            this.labelCountSelected.Visible = false;

            // labelCountAvailable
            this.labelCountAvailable.AutoSize = true;
            this.labelCountAvailable.Location = new Point(453, 280);
            this.labelCountAvailable.Name = "labelCountAvailable";
            this.labelCountAvailable.Size = new Size(13, 13);
            this.labelCountAvailable.TabIndex = 12;
            this.labelCountAvailable.Text = "0";
            this.labelCountAvailable.Visible = false;

            // buttonFjern
            this.buttonFjern.Location = new Point(453, 320);
            this.buttonFjern.Name = "buttonFjern";
            this.buttonFjern.Size = new Size(62, 23);
            this.buttonFjern.TabIndex = 10;
            this.buttonFjern.Text = "<< F&jern";
            this.buttonFjern.UseVisualStyleBackColor = true;
            this.buttonFjern.Click += new EventHandler(this.buttonFjern_Click);

            // buttonTilfoejSelectede
            this.buttonTilfoejSelectede.Location = new Point(453, 295);
            this.buttonTilfoejSelectede.Name = "buttonTilfoejSelectede";
            this.buttonTilfoejSelectede.Size = new Size(62, 23);
            this.buttonTilfoejSelectede.TabIndex = 8;
            this.buttonTilfoejSelectede.Text = "&Tilføj >>";
            this.buttonTilfoejSelectede.UseVisualStyleBackColor = true;
            this.buttonTilfoejSelectede.Click += new EventHandler(this.buttonTilfoejSelectede_Click);

            // dataGridViewSelectedDatasaet
            this.dataGridViewSelectedDatasaet.AllowUserToAddRows = false;
            this.dataGridViewSelectedDatasaet.AllowUserToDeleteRows = false;
            this.dataGridViewSelectedDatasaet.AllowUserToOrderColumns = true;
            this.dataGridViewSelectedDatasaet.AllowUserToResizeRows = false;
            this.dataGridViewSelectedDatasaet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.dataGridViewSelectedDatasaet.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewSelectedDatasaet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSelectedDatasaet.Location = new Point(523, 53);
            this.dataGridViewSelectedDatasaet.Name = "dataGridViewSelectedDatasaet";
            this.dataGridViewSelectedDatasaet.ReadOnly = true;
            this.dataGridViewSelectedDatasaet.RowHeadersWidth = 33;
            this.dataGridViewSelectedDatasaet.RowTemplate.Height = 18;
            this.dataGridViewSelectedDatasaet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSelectedDatasaet.Size = new Size(438, 444);
            this.dataGridViewSelectedDatasaet.TabIndex = 4;
            this.dataGridViewSelectedDatasaet.CellContentDoubleClick += new DataGridViewCellEventHandler(this.FjernSelectede_CellContentDoubleClick);
            this.dataGridViewSelectedDatasaet.KeyUp += new KeyEventHandler(this.FjernVaelgDatasaet_KeyUp);

            // buttonGodkend
            this.buttonGodkend.Location = new Point(523, 503);
            this.buttonGodkend.Name = "buttonGodkend";
            this.buttonGodkend.Size = new Size(93, 23);
            this.buttonGodkend.TabIndex = 5;
            this.buttonGodkend.Text = "&Godkend valg";
            this.buttonGodkend.UseVisualStyleBackColor = true;
            this.buttonGodkend.Visible = false;
            this.buttonGodkend.Click += new EventHandler(this.buttonGodkend_Click);

            // labelDatakildeValgt
            this.labelDatakildeValgt.AutoSize = true;
            this.labelDatakildeValgt.Location = new Point(450, 127);
            this.labelDatakildeValgt.Name = "labelDatakildeValgt";
            this.labelDatakildeValgt.Size = new Size(55, 13);
            this.labelDatakildeValgt.TabIndex = 0;
            this.labelDatakildeValgt.Text = "&Datakilde:";

            // vaelgDatasaetBindingSource
            this.vaelgDatasaetBindingSource.DataSource = typeof(VaelgDatasaet);

            // VaelgDatasaet
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelDatakildeValgt);
            this.Name = "VaelgDatasaet";
            this.Size = new Size(1000, 737);
            this.Controls.SetChildIndex(this.labelDatakildeValgt, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((ISupportInitialize)this.errProvider).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.dataGridViewVaelgDatasaet).EndInit();
            ((ISupportInitialize)this.dataGridViewSelectedDatasaet).EndInit();
            ((ISupportInitialize)this.bindingSource2).EndInit();
            ((ISupportInitialize)this.vaelgDatasaetBindingSource).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
