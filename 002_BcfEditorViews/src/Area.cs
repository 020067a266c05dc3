/*
 * Models named areas of a Windows Forms editor, each tying a key to a container, a view and a
 * navigation button. The collection is keyed by each area's key and records one selected area.
 * Adding through the collection links each area back to it, which Select needs. Activate reveals
 * the container, runs SelectAction, then moves focus into the view.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using BcfEditor.Core;
using BcfEditor.Util;
using BcfEditor.Views.Controls;

namespace BcfEditor.Views
{
    public class Area
    {
        private readonly AreaKey _areaKey;
        public Area(AreaKey areaKey)
        {
            _areaKey = areaKey;
        }

        public  AreaKey AreaKey => _areaKey;
        public Control Container { get; set; }
        public ViewBase Control { get; set; }
        public Action SelectAction { get; set; }
        public AreaCollection AreaCollection { get; set; }

        /// <summary>
        /// Requires AreaCollection, which the collection's Add sets.
        /// </summary>
        public void Select()
        {
            if (AreaCollection.SelectedArea != this)
            {
                AreaCollection.SelectedArea = this;
            }
        }

        /// <summary>
        /// Container, SelectAction and Control must all be set before calling.
        /// </summary>
        public void Activate()
        {
            ExpandParent(Container);
            SelectAction();

            // With no remembered control, focus goes to the first tab-stop descendant, then to the
            // view itself via Focus, and finally via Select.
            if (Control.LastActiveControl == null)
            {
                if (!Control.SelectNextControl(Control, true, true, true, true))
                {
                    if(!Control.Focus())
                    {
                        Control.Select();
                    }
                }
            }
            else
            {
                Control.LastActiveControl.Focus();
            }
        }

        /// <summary>
        /// Recursing before acting un-minimizes the outermost split container first, working inward
        /// to this control.
        /// </summary>
        private void ExpandParent(Control parent)
        {
            if (parent.Parent != null)
            {
                ExpandParent(parent.Parent);
            }
            var ccontainer = parent.Parent as CollapsibleSplitContainer;
            if (ccontainer != null)
            {
                // Any child that is not Panel1 is treated as Panel2.
                if (ccontainer.Panel1 == parent)
                {
                    ccontainer.SetPanel1NotMinimized();
                }
                else
                {
                    ccontainer.SetPanel2NotMinimized();
                }
            }
        }

        public Button NaviButton { get; private set; }

        /// <summary>
        /// The button can be set only once, and a second call throws. Focusing the button selects
        /// this area.
        /// </summary>
        internal void SetButton(Button button)
        {
            if(NaviButton!=null)
            {
                throw new Exception();
            }
            NaviButton = button;
            button.GotFocus += (sender, args) =>
            {
                Select();
            };
        }
    }


    public class AreaCollection : KeyedCollection<AreaKey, Area>
    {
        protected override AreaKey GetKeyForItem(Area item)
        {
            return item.AreaKey;
        }

        /// <summary>
        /// Sets the back-reference before storing, so Select works on any area added this way.
        /// </summary>
        public void Add(Area area)
        {
            area.AreaCollection = this;
            base.Add(area);
        }

        public Area SelectedArea { get; set; }
    }
}
