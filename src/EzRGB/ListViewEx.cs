using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EzRGB
{
    /// <summary>
    /// A ListView that holds controls over its cells. Each control is placed from its sub-item's
    /// bounds and placed again when the list scrolls, grows or has a column resized.
    /// </summary>
    public class ListViewEx : ListView
    {
        private class EmbeddedControl
        {
            public Control Control;
            public int Column;
            public int Row;
        }

        private List<EmbeddedControl> _embeddedControls = new List<EmbeddedControl>();
        private bool _restoringOrder = false;

        public void AddEmbeddedControl(Control control, int column, int row)
        {
            EmbeddedControl ec = new EmbeddedControl();
            ec.Control = control;
            ec.Column = column;
            ec.Row = row;
            _embeddedControls.Add(ec);
            // A cell is placed from its sub-item, so a row gets empty sub-items up to the column.
            while (Items[row].SubItems.Count <= column)
            {
                Items[row].SubItems.Add("");
            }

            this.Controls.Add(control);
            PlaceEmbeddedControls();
        }

        /// <summary>
        /// Returns null where no control sits in that cell.
        /// </summary>
        public Control GetEmbeddedControl(int column, int row)
        {
            foreach (EmbeddedControl ec in _embeddedControls)
            {
                if (ec.Column == column && ec.Row == row)
                {
                    return ec.Control;
                }
            }
            return null;
        }

        public void RemoveEmbeddedControl(Control control)
        {
            for (int i = 0; i < _embeddedControls.Count; i++)
            {
                if (_embeddedControls[i].Control == control)
                {
                    _embeddedControls.RemoveAt(i);
                    this.Controls.Remove(control);
                    return;
                }
            }
        }

        /// <summary>
        /// Puts every control over its cell. A row scrolled up out of sight hides its controls,
        /// which would cover the column headers; below the list they are clipped by it.
        /// </summary>
        private void PlaceEmbeddedControls()
        {
            int topRow = (TopItem != null) ? TopItem.Index : 0;
            foreach (EmbeddedControl ec in _embeddedControls)
            {
                if (ec.Row >= Items.Count)
                {
                    ec.Control.Visible = false;
                    continue;
                }
                Rectangle r = Items[ec.Row].SubItems[ec.Column].Bounds;
                // A text box keeps its own height, so only its place and width are compared.
                if (ec.Control.Location != r.Location || ec.Control.Width != r.Width)
                {
                    ec.Control.Bounds = r;
                }
                ec.Control.Visible = (ec.Row >= topRow);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Application.Idle += OnApplicationIdle;
            PlaceEmbeddedControls();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Application.Idle -= OnApplicationIdle;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Scrolling raises no event of its own, so the controls follow it once the messages of
        /// each scroll step are handled.
        /// </summary>
        private void OnApplicationIdle(object sender, EventArgs e)
        {
            PlaceEmbeddedControls();
        }

        /// <summary>
        /// Under Mono, a control brought to the front of the list's children is stacked under the
        /// rows; put back in the order the controls were added in, it is stacked over them again.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_restoringOrder)
            {
                return;
            }
            _restoringOrder = true;
            for (int i = 0; i < _embeddedControls.Count; i++)
            {
                if (Controls.IndexOf(_embeddedControls[i].Control) != i)
                {
                    // Mono stacks a control right only when it is moved to the end.
                    for (int j = i; j < _embeddedControls.Count; j++)
                    {
                        Controls.SetChildIndex(_embeddedControls[j].Control, Controls.Count - 1);
                    }
                    break;
                }
            }
            _restoringOrder = false;
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            PlaceEmbeddedControls();
        }
    }
}
