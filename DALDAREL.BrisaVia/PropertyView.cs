/*
 * Shows the browsable properties of an object as a stack of PropertyViewItem rows inside
 * panelViewItems, rebuilding every row each time a non-null object is assigned to SelectedObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DALDAREL.BrisaVia
{
    public partial class PropertyView : UserControl
    {
        private object selectedObject;

        public PropertyView()
        {
            InitializeComponent();
            
        }

        public object SelectedObject
        {
            get
            {
                return selectedObject;
            }
            set
            {
                // A null value is ignored, so the previous object and its rows stay in place.
                if (value == null)
                {
                    return;
                }

                selectedObject = value; 
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(selectedObject);

                // The rows are copied out and detached before being disposed, so the dispose loop
                // does not walk a collection that disposal changes.
                Control[] controls = new Control[panelViewItems.Controls.Count];
                panelViewItems.Controls.CopyTo(controls, 0);

                panelViewItems.Controls.Clear();

                foreach (Control control in controls)
                {
                    control.Dispose();
                }
                foreach (PropertyDescriptor pd in pdc)
                {
                    // Properties whose descriptor is not browsable get no row.
                    if (pd.IsBrowsable)
                    {
                        PropertyViewItem item = new PropertyViewItem(pd,selectedObject);
                        
                        item.Dock = DockStyle.Top;
                        panelViewItems.Controls.Add(item);
                    }
                }
            }
        }
    }
}
