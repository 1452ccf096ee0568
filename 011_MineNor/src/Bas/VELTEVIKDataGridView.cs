using System;
using System.Collections;
using System.ComponentModel;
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
        bool validating;

        bool ValidateRow(int rowIndex)
        {
            if (!onMono || validating || rowIndex < 0 || rowIndex >= Rows.Count)
            {
                return true;
            }
            // Mono's editing controls never mark the cell dirty: an edit is what differs from the cell's value.
            if (IsCurrentCellInEditMode && Convert.ToString(CurrentCell.EditedFormattedValue) != Convert.ToString(CurrentCell.FormattedValue) && !EndEdit())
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
            return ValidateRow(CurrentCellAddress.Y);
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            // Mono also moves the cursor itself: off the rows (-1) as it rebinds or drops rows, and to
            // the binding's new position after the form moved it. Only the cursor's own moves leave a row.
            CurrencyManager binding = DataSource == null || BindingContext == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager;
            int row = CurrentCellAddress.Y;
            bool moved = onMono && rowIndex >= 0 && row >= 0 && row < Rows.Count && row != rowIndex && (binding == null || binding.Position != rowIndex);
            if (moved)
            {
                // A cancel keeps the row; a handler that binds other rows (a search, a save) puts the cursor itself.
                object left = Rows[row].DataBoundItem;
                if (!ValidateRow(row) || rowIndex >= Rows.Count || CurrentRow == null || CurrentRow.DataBoundItem != left)
                {
                    return false;
                }
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // Mono validates the grid also as its form is activated: only the focus given to another
            // of the form's controls leaves the row.
            Control to = FindForm() == null ? null : FindForm().ActiveControl;
            if (to != null && to != this && !Contains(to))
            {
                e.Cancel = !ValidateRow(CurrentCellAddress.Y);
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
