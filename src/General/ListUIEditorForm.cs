/*
 * Lets a user edit a list of objects of one type: the left list box holds the items, and selecting
 * one loads it into the property grid on the right, whose edits redraw the list. InitList takes
 * the caller's List<T>, and its button handlers change that list alongside the list box on each
 * move, add, copy or delete. Copying and pasting a single property value goes through JSON text
 * kept in static fields, so a value copied in one instance of this form can be pasted in another
 * within the same process. HideList collapses the list pane so the form can edit one object given
 * to SelectObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using static EvlaViaCore.General.Message;

namespace rental.General
{
    public partial class ListUIEditorForm : Form
    {
        /// <summary>
        /// Any Image property gets the picture editor and any bool property gets the check box by
        /// default. RefreshCopyDescription then shows a value copied earlier, possibly from another
        /// instance.
        /// </summary>
        public ListUIEditorForm()
        {
            InitializeComponent();

            Common.SetApperance(this.aList.Appearance, Common.GetFont(14F));

            Common.InitPropertyGrid(aProperty, Common.GetFont(12F));
            aProperty.DefaultEditors.Add(typeof(System.Drawing.Image), aImageEditor);
            aProperty.DefaultEditors.Add(typeof(bool), aCheckEditor);
            RefreshCopyDescription();
        }

        public void SelectObject(object pObject)
        {
            aProperty.SelectedObject = pObject;
        }

        /// <summary>
        /// The caller's list is edited in place by the handlers attached here, so the caller sees
        /// every change without reading anything back.
        /// </summary>
        public void InitList<T>(List<T> pListing)
        {
            var listing = pListing;
            var _type = listing.GetType();
            if (_type.IsGenericType && _type.GetGenericTypeDefinition() == typeof(List<>))
            {
                // The element type is T itself, for example Car for a List<Car>; the Add button
                // needs it to create new items.
                this._ListType = _type.GetGenericArguments()[0];
            }

            aList.Items.AddRange(listing.Cast<object>().ToArray());
            // Setting the index raises SelectedIndexChanged, which loads the first item into the
            // grid.
            if (aList.Items.Count > 0) aList.SelectedIndex = 0;

            aMoveUp.Click += new EventHandler((o, e) => {
                if (aList.SelectedItem != null)
                {
                    var _index = aList.SelectedIndex;
                    var _item = aList.SelectedItem;

                    // The top item cannot move up.
                    if (_index > 0)
                    {
                        aList.BeginUpdate();
                        // The item is inserted above its old slot first, which pushes the original
                        // down by one. Example: moving index 2 inserts at 1, and the old copy now
                        // at 3 is removed.
                        aList.Items.Insert(_index - 1, _item);
                        aList.Items.RemoveAt(_index + 1);
                        aList.EndUpdate();

                        // Rebuilding from the list box gives the caller's list the new order.
                        pListing.Clear();
                        foreach (var _r in aList.Items)
                        {
                            pListing.Add((T)_r);
                        }

                        aList.SelectedItem = _item;
                    }
                }
            });

            aMoveDown.Click += new EventHandler((o, e) => {
                if (aList.SelectedItem != null)
                {
                    var _index = aList.SelectedIndex;
                    var _item = aList.SelectedItem;

                    // The bottom item cannot move down.
                    if (_index < aList.Items.Count - 1)
                    {
                        aList.BeginUpdate();
                        // Inserting at _index + 2 puts the item below its next neighbour; removing
                        // the original then shifts it up. Example: index 1 of 4 is inserted at 3
                        // and removed at 1, ending at 2.
                        aList.Items.Insert(_index + 2, _item);
                        aList.Items.RemoveAt(_index);
                        aList.EndUpdate();

                        pListing.Clear();
                        foreach (var _r in aList.Items)
                        {
                            pListing.Add((T)_r);
                        }

                        aList.SelectedItem = _item;
                    }
                }
            });

            aAddItem.Click += new EventHandler((o, e) => {
                if (this._ListType != null)
                {
                    // Activator.CreateInstance needs a public parameterless constructor on the
                    // element type and throws without one.
                    var _add = Activator.CreateInstance(this._ListType);
                    pListing.Add((T)_add);
                    aList.Items.Add(_add);
                    aList.SelectedItem = _add;
                }
            });

            aCopyItem.Click += new EventHandler((o, e) => {
                if (aList.SelectedItem != null)
                {
                    var _index = aList.SelectedIndex;
                    // The JSON round trip makes an independent copy holding only what Json.NET
                    // serializes; the copy is appended at the end, not after its source.
                    var _serialized = JsonConvert.SerializeObject(aList.SelectedItem);
                    var _reconvert = JsonConvert.DeserializeObject<T>(_serialized);
                    pListing.Add(_reconvert);
                    aList.Items.Add(_reconvert);
                    aList.SelectedItem = _reconvert;
                }
            });

            aDeleteItem.Click += new EventHandler((o, e) => {
                if (aList.SelectedItem != null)
                {
                    // Nothing is removed unless the user answers the question with OK.
                    if (Common.ShowMessage("是否確定刪除？", MessageType.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        var _index = aList.SelectedIndex;
                        // List<T>.Remove drops the first element equal to the selected one under
                        // T's default equality.
                        pListing.Remove((T)aList.SelectedItem);
                        aList.Items.Remove(aList.SelectedItem);
                        // Selection stays at the same position or falls back to the new last item.
                        // Example: deleting index 4 of 5 selects index 3; deleting the only item
                        // sets -1.
                        if (_index >= aList.Items.Count) aList.SelectedIndex = aList.Items.Count - 1;
                        else aList.SelectedIndex = _index;
                    }
                }
            });

            this.Width += 200;
        }

        public void RefreshCopyDescription()
        {
            // Line breaks become spaces so the description reads as one run of text in the label.
            if (!String.IsNullOrEmpty(CopyDescription))
                    aCopyDescription.Text = String.Format("已複製 : {0}",CopyDescription.Replace("\r\n", " "));
            else 
                aCopyDescription.Text = "";
        }

        public void HideList()
        {
            aMainSplit.Panel1Collapsed = true;
        }

        private void aAddItem_Click(object sender, EventArgs e)
        {

        }

        private void aDeleteItem_Click(object sender, EventArgs e)
        {

        }

        private void aList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection clears the grid.
            aProperty.SelectedObject = aList.SelectedItem;
        }

        private void aProperty_CellValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
        {
            // Item captions in the list can depend on the edited values, so the list is redrawn
            // after each change.
            aList.Refresh();
        }

        private void aProperty_CustomRecordCellEdit(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs e)
        {
        }

        private void aProperty_CustomRecordCellEditForEditing(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs e)
        {

        }

        public void CopyProperty()
        {
            if (aProperty.SelectedObject != null)
            {
                try
                {
                    // The pending editor text is committed into the object first, so a value still
                    // being typed is the one copied.
                    aProperty.CloseEditor();
                    aProperty.UpdateFocusedRecord();
                    var _descriptor = aProperty.GetPropertyDescriptor(aProperty.FocusedRow);
                    // Record 0 is read because the grid shows one selected object.
                    var _instance = aProperty.GetCellValue(aProperty.FocusedRow, 0);

                    if (_instance != null)
                    {
                        // The runtime type is stored so a paste can be limited to properties
                        // holding the same type.
                        CopyType = _instance.GetType();
                        CopySetting = JsonConvert.SerializeObject(_instance);
                        if (_descriptor != null)
                        {
                            CopyDescription = String.Format("{0} - {1}", _descriptor.DisplayName, _descriptor.Description);
                        }
                        else
                        {
                            CopyDescription = "";
                        }
                        this.RefreshCopyDescription();
                        Common.ShowMessage(String.Format("已複製 [{0}]。",_descriptor?.DisplayName), MessageType.Information);
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowMessage(ex.Message, MessageType.Error);
                }
            }
        }

        public void PasteProperty()
        {
            if (aProperty.SelectedObject != null)
            {
                try
                {
                    aProperty.CloseEditor();
                    aProperty.UpdateFocusedRecord();
                    var _descriptor = aProperty.GetPropertyDescriptor(aProperty.FocusedRow);
                    var _instance = aProperty.GetCellValue(aProperty.FocusedRow, 0);
                    
                    // The current value must be non-null and of exactly the copied runtime type; a
                    // subclass or a null value is refused.
                    if (_instance!= null && _instance.GetType() == CopyType)
                    {
                        object _reInstance = null;
                        // Each paste deserializes a fresh object, so pasting into several
                        // properties never shares one instance.
                        _reInstance = JsonConvert.DeserializeObject(CopySetting, CopyType);
                        _descriptor.SetValue(aProperty.SelectedObject, _reInstance);
                        aProperty.Refresh();
                        Common.ShowMessage(String.Format("已貼上 [{0}]。", _descriptor?.DisplayName), MessageType.Information);
                    }
                    else
                    {
                        // The throw lands in the catch below, so a refused paste is reported like
                        // any other error.
                        throw new Exception("沒法貼上！");
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowMessage(ex.Message, MessageType.Error);
                }
            }
        }
        
        private void aCopyProperty_Click(object sender, EventArgs e)
        {
            this.CopyProperty();
        }

        private void aPasteProperty_Click(object sender, EventArgs e)
        {
            this.PasteProperty();
        }

        private void ListUIEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Committing here keeps a value still in the editor from being lost when the form
            // closes.
            aProperty.CloseEditor();
            aProperty.UpdateData();
        }

        private void ListUIEditorForm_Load(object sender, EventArgs e)
        {

        }

        private void ListUIEditorForm_Shown(object sender, EventArgs e)
        {
        }

        private void aProperty_RowChanged(object sender, DevExpress.XtraVerticalGrid.Events.RowChangedEventArgs e)
        {

        }

        private void aProperty_RowChanging(object sender, DevExpress.XtraVerticalGrid.Events.RowChangingEventArgs e)
        {

        }

        private void aProperty_InitNewRecord(object sender, DevExpress.XtraVerticalGrid.Events.RecordIndexEventArgs e)
        {

        }
    }
}
