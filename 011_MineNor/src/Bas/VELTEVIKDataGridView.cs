using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MineNor.Bas
{
    /// <summary>
    /// The forms' grids. Mono's DataGridView never raises RowValidating and RowValidated, where the
    /// forms save, validate and search: raised here, as Windows does, when the current cell moves to
    /// another row and when the grid loses the focus, after the cell's edit is committed; a cancel
    /// keeps the row (and the focus).
    /// </summary>
    public class VELTEVIKDataGridView : DataGridView
    {
        static readonly bool onMono = Type.GetType("Mono.Runtime") != null;
        bool validating, clicking, moving, adding;
        /// <summary>The row added as the cursor came onto the new-row line, and its values then.</summary>
        object added;
        object[] addedValues;
        CurrencyManager listened;
        /// <summary>The column of a move to the list's position that waits for its row (-1: none).</summary>
        int waiting = -1;
        /// <summary>The unchanged row whose cell's value is being committed.</summary>
        DataRow unchanged;

        /// <summary>Commits the cell's edit; false when it was refused.</summary>
        bool EndChangedEdit()
        {
            // Mono's editing controls never mark the cell dirty: an edit is what differs from the cell's value.
            return !IsCurrentCellInEditMode || Convert.ToString(CurrentCell.EditedFormattedValue) == Convert.ToString(CurrentCell.FormattedValue) || EndEdit();
        }

        bool ValidateRow(int rowIndex)
        {
            if (!onMono || validating || rowIndex < 0 || rowIndex >= Rows.Count)
            {
                return true;
            }
            if (!EndChangedEdit())
            {
                return false;
            }
            // The handlers move the cursor themselves (and the grid, as it drops a new row): no second round.
            validating = true;
            try
            {
                DataGridViewCellCancelEventArgs e = new DataGridViewCellCancelEventArgs(CurrentCellAddress.X, rowIndex);
                OnRowValidating(e);
                if (!e.Cancel)
                {
                    OnRowValidated(new DataGridViewCellEventArgs(CurrentCellAddress.X, rowIndex));
                }
                return !e.Cancel;
            }
            finally
            {
                validating = false;
            }
        }

        /// <summary>On Mono, raises RowValidating for the current row; false when it was cancelled.</summary>
        public bool ValidateCurrentRow()
        {
            return LeaveRow(-1);
        }

        /// <summary>What moves the cursor: a key or CurrentCell set by the form's code (the user's moves), or Mono itself.</summary>
        static string Mover()
        {
            return new StackTrace().GetFrames().Skip(2).Select(frame => frame.GetMethod().Name).First(name => name != "MoveCurrentCell");
        }

        /// <summary>
        /// The cursor leaves its row for the target row (-1: the focus leaves the grid): the row is
        /// validated; false when that was refused, or the handlers bound other rows (a search, a save)
        /// and put the cursor themselves. A row added on the new-row line and left untouched is
        /// dropped, as Windows drops its new row; the new-row line below it is that row.
        /// </summary>
        bool LeaveRow(int target)
        {
            int row = CurrentCellAddress.Y;
            if (!onMono || validating || row < 0 || row >= Rows.Count || row == target || Rows[row].IsNewRow)
            {
                return true;
            }
            if (!EndChangedEdit())
            {
                return false;
            }
            object left = Rows[row].DataBoundItem;
            if (left != null && left == added && ((DataRowView)added).Row.ItemArray.SequenceEqual(addedValues))
            {
                if (target > row)
                {
                    return false;
                }
                added = null;
                ((CurrencyManager)BindingContext[DataSource, DataMember]).CancelCurrentEdit();
                return true;
            }
            return ValidateRow(row) && (target < 0 || target < Rows.Count && CurrentRow != null && CurrentRow.DataBoundItem == left);
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            // Heard after the grid itself, which has just listened to its list again.
            if (listened != null)
            {
                listened.ListChanged -= OnListChanged;
            }
            listened = onMono && DataSource != null ? BindingContext[DataSource, DataMember] as CurrencyManager : null;
            if (listened != null)
            {
                listened.ListChanged += OnListChanged;
            }
            base.OnDataBindingComplete(e);
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // Mono's list also tells of a new item as its edit is ended, and the grid gives it a second row, bound to nothing.
            int last = Rows.Count - (NewRowIndex < 0 ? 1 : 2);
            if (e.ListChangedType == ListChangedType.ItemAdded && last >= 0 && Rows[last].DataBoundItem == null)
            {
                Rows.RemoveAt(last);
            }
            int position = listened.Position;
            if (waiting >= 0 && position >= 0 && position < Rows.Count && !Rows[position].IsNewRow)
            {
                int column = waiting;
                waiting = -1;
                base.SetCurrentCellAddressCore(column, position, true, false, false);
                // Mono's list, unlike Windows', tells no change of its current item as its first item comes.
                typeof(BindingManagerBase).GetMethod("OnCurrentChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(listened, new object[] { EventArgs.Empty });
            }
        }

        /// <summary>The item a row shows (a table's row for a row view); null for none.</summary>
        object Item(int rowIndex)
        {
            object item = rowIndex >= 0 && rowIndex < Rows.Count ? Rows[rowIndex].DataBoundItem : null;
            return item is DataRowView ? ((DataRowView)item).Row : item;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Mono moves the cursor for a click without leaving the row first.
            HitTestInfo hit = HitTest(e.X, e.Y);
            // A row-header click goes to the current column, or the first one.
            bool header = hit.Type == DataGridViewHitTestType.RowHeader && hit.RowIndex >= 0;
            int column = !header ? hit.ColumnIndex : CurrentCellAddress.X >= 0 ? CurrentCellAddress.X : Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index;
            bool onRow = hit.Type == DataGridViewHitTestType.Cell || header;
            object target = onRow ? Item(hit.RowIndex) : null;
            if (onRow && !LeaveRow(hit.RowIndex))
            {
                return;
            }
            if (target != null && Item(HitTest(e.X, e.Y).RowIndex) != target)
            {
                // The handlers bound the rows again (a refetch), and Mono shows them from the first: the click goes to its row.
                DataGridViewRow row = Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Item(r.Index) == target);
                if (row != null)
                {
                    CurrentCell = row.Cells[column];
                }
                return;
            }
            clicking = true;
            try
            {
                base.OnMouseDown(e);
                if (onMono && header && CurrentCellAddress.Y != hit.RowIndex && hit.RowIndex < Rows.Count)
                {
                    // Mono selects the row of a row-header click but leaves the cursor: as on Windows, it goes onto that row.
                    SetCurrentCellAddressCore(column, hit.RowIndex, true, false, true);
                }
            }
            finally
            {
                clicking = false;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Mono gives the clicked grid no focus when the focused control, another grid's editing
            // control, went as that grid was left: the keys went nowhere.
            if (onMono && !ContainsFocus && GetContainerControl() != null && GetContainerControl().ActiveControl == this)
            {
                Focus();
            }
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            // Mono also moves the cursor itself (as it binds, adds or drops rows, ends or cancels an
            // edit): only the user's moves leave a row, and only they add a row on the new-row line.
            if (adding)
            {
                // The list tells its new item's position before the grid has its row: the cursor is put there below.
                return false;
            }
            if (listened != null && listened.Position >= listened.Count)
            {
                // Mono's list keeps its position past its end as its binding source takes a shorter list.
                typeof(CurrencyManager).GetField("listposition", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(listened, listened.Count - 1);
            }
            string mover = onMono && !moving && !clicking ? Mover() : null;
            bool user = onMono && !moving && rowIndex >= 0 && (clicking ? throughMouseClick : mover == "set_CurrentCell" || mover.StartsWith("Process") && mover.EndsWith("Key"));
            if (mover == "OnRowsPreRemovedInternal" && listened != null)
            {
                // The current row goes as the list drops its item: its edit ends uncommitted, and the
                // cursor goes to the next row or, for the last, to the list's current item, as on Windows.
                CancelEdit();
                if (rowIndex >= 0 && rowIndex == NewRowIndex)
                {
                    rowIndex = listened.Position;
                    columnIndex = rowIndex < 0 ? -1 : columnIndex;
                }
            }
            if (!user && onMono && listened != null && rowIndex >= 0 && rowIndex == NewRowIndex && rowIndex < listened.Count)
            {
                // The list tells an item's position before the grid has its row (rows read into a bound
                // table): the cursor goes onto that row as it comes, not onto the new-row line.
                waiting = columnIndex;
                return false;
            }
            if (!user)
            {
                return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
            }
            moving = true;
            try
            {
                if (!clicking && !LeaveRow(rowIndex))
                {
                    return false;
                }
                // Mono's own new row loses the row and the edits made in it: the new-row line takes a new item of the list, as on Windows.
                CurrencyManager binding = DataSource == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager;
                bool add = binding != null && rowIndex == NewRowIndex && Rows[rowIndex].DataBoundItem == null;
                if (add)
                {
                    adding = true;
                    try
                    {
                        binding.AddNew();
                    }
                    finally
                    {
                        adding = false;
                    }
                }
                bool moved = base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
                if (add && Rows[rowIndex].DataBoundItem is DataRowView)
                {
                    added = Rows[rowIndex].DataBoundItem;
                    addedValues = ((DataRowView)added).Row.ItemArray;
                }
                return moved;
            }
            finally
            {
                moving = false;
            }
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            // On Windows a click on the current check box begins its edit before the form hears the
            // click, and the box toggles only while that edit goes on (a handler's CancelEdit or a
            // refused CellBeginEdit keeps it); Mono toggles it whatever the handlers did.
            if (onMono && CurrentCell is DataGridViewCheckBoxCell && CurrentCellAddress == new System.Drawing.Point(e.ColumnIndex, e.RowIndex) && !CurrentCell.ReadOnly && !IsCurrentCellInEditMode)
            {
                BeginEdit(false);
            }
            base.OnCellClick(e);
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            if (!onMono || !(CurrentCell is DataGridViewCheckBoxCell) || IsCurrentCellInEditMode)
            {
                base.OnCellContentClick(e);
            }
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            base.OnCellValidating(e);
            // Mono commits the cell's value also when its edit changed nothing, and the row would read
            // as modified: that value goes to an edit of the row, cancelled as the cell's edit ends.
            DataRowView item = onMono && !e.Cancel && e.RowIndex >= 0 && e.RowIndex < Rows.Count ? Rows[e.RowIndex].DataBoundItem as DataRowView : null;
            if (item != null && item.Row.RowState == DataRowState.Unchanged && !item.Row.HasVersion(DataRowVersion.Proposed) && Convert.ToString(e.FormattedValue) == Convert.ToString(this[e.ColumnIndex, e.RowIndex].Value))
            {
                unchanged = item.Row;
                unchanged.BeginEdit();
            }
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            if (unchanged != null)
            {
                unchanged.CancelEdit();
                unchanged = null;
            }
            base.OnCellEndEdit(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // Mono validates the grid also as its form is activated: only the focus given to another
            // of the form's controls leaves the row.
            Control to = FindForm() == null ? null : FindForm().ActiveControl;
            if (to != null && to != this && !Contains(to))
            {
                e.Cancel = !LeaveRow(-1);
            }
            base.OnValidating(e);
        }
    }

    /// <summary>
    /// A combo-box cell that shows the chosen item's DisplayMember and commits its ValueMember, as on
    /// Windows: Mono shows the value itself, and parses the shown text as the value's type, which
    /// fails for an id column.
    /// </summary>
    public class VELTEVIKDataGridViewComboBoxCell : DataGridViewComboBoxCell
    {
        /// <summary>The property "to" of the column's item whose property "from" shows as the value; null if none.</summary>
        object Lookup(string from, string to, object value)
        {
            DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)OwningColumn;
            IList items = column.DataSource is IListSource ? ((IListSource)column.DataSource).GetList() : column.DataSource as IList;
            if (items != null && !string.IsNullOrEmpty(column.ValueMember) && value != null)
            {
                foreach (object item in items)
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                    if (Convert.ToString(properties[from].GetValue(item)) == Convert.ToString(value))
                    {
                        return properties[to].GetValue(item);
                    }
                }
            }
            return null;
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)OwningColumn;
            return Lookup(column.ValueMember, column.DisplayMember, value) ?? base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)OwningColumn;
            return Lookup(column.DisplayMember, column.ValueMember, formattedValue) ?? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }
}
