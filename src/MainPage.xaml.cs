/*
 * Shows three string lists in a grid view and two tree views, and handles drag-and-drop for the
 * whole page. A drag from a grid row carries that grid's selected item as both payload and drag
 * cue. Drops are accepted only on the control named treeView1, and only if its list lacks the
 * string. When the drop completes, the string is added to the destination list; when the drag
 * completes, it is removed from the source list, so the value moves.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;

namespace RadDragAndDropManagerDropQueryExample
{
    public partial class MainPage : UserControl
    {
        private ObservableCollection<string> gridCollection;
        private ObservableCollection<string> listCollection;
        private ObservableCollection<string> treeCollection;

        public MainPage()
        {
            InitializeComponent();

            this.gridCollection = new ObservableCollection<string>();
            this.listCollection = new ObservableCollection<string>();
            this.treeCollection = new ObservableCollection<string>();

            // Seeds distinct ranges: grid "0".."9", treeView1 "0","10".."90", treeView
            // "0","100".."900"; "0" is in every list, so dropping "0" on treeView1 is refused as a
            // duplicate.
            for (int i = 0; i < 10; i++)
            {
                this.gridCollection.Add(i.ToString());
                this.listCollection.Add((i * 10).ToString());
                this.treeCollection.Add((i * 100).ToString());
            }

            this.gridView.ItemsSource = this.gridCollection;
            this.treeView1.ItemsSource = this.listCollection;
            this.treeView.ItemsSource = this.treeCollection;

            // Registered on the page so events bubbling from any child control reach these
            // handlers.
            RadDragAndDropManager.AddDragQueryHandler(this, OnDragQuery);
            RadDragAndDropManager.AddDragInfoHandler(this, OnDragInfo);

            RadDragAndDropManager.AddDropQueryHandler(this, OnDropQuery);
            RadDragAndDropManager.AddDropInfoHandler(this, OnDropInfo);
        }

        protected virtual void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            FrameworkElement source = e.Options.Source;
            Telerik.Windows.Controls.DataControl ds = null;
            // Only grid rows set a payload; other sources leave ds null, yet the drag is still
            // allowed below.
            if (source is GridViewRow)
            {
                ds = source.ParentOfType<GridViewDataControl>();
            }

            if (e.Options.Status == DragStatus.DragQuery && ds != null)
            {
                e.Options.Payload = ds.SelectedItem;
                ContentControl cue = new ContentControl();
                cue.Content = ds.SelectedItem;
                e.Options.DragCue = cue;
            }

            e.QueryResult = true;
        }

        private void OnDropInfo(object sender, DragDropEventArgs e)
        {
            Telerik.Windows.Controls.DataControl destination = e.Options.Destination as Telerik.Windows.Controls.DataControl;
            IList<string> itemSource = destination.ItemsSource as IList<string>;
            string payload = e.Options.Payload as string;
            if (e.Options.Status == DragStatus.DropComplete)
            {
                // Guards against a duplicate being added once the drop has completed.
                if (!itemSource.Contains(payload))
                {
                    itemSource.Add(payload);
                }
            }
        }

        private void OnDropQuery(object sender, DragDropQueryEventArgs e)
        {
            Telerik.Windows.Controls.DataControl destination = e.Options.Destination as Telerik.Windows.Controls.DataControl;
            IList<string> itemSource = destination.ItemsSource as IList<string>;
            string payload = e.Options.Payload as string;
            // The destination is matched by its Name, so every other control refuses the drop.
            if(e.Options.Destination.Name != "treeView1")
            {
                e.QueryResult = false;
            }
            else
            {
                // Refuses null payloads from non-row drags and strings already present: dragging
                // "5" from the grid is accepted, "0" is not.
                e.QueryResult = payload != null && !itemSource.Contains(payload);
            }
        }

        private void OnDragInfo(object sender, DragDropEventArgs e)
        {
            FrameworkElement source = e.Options.Source;
            // The source may be a tree list or a grid, so the tree list is tried first and the
            // grid second.
            Telerik.Windows.Controls.DataControl ds = source.ParentOfType<RadTreeListView>();
            if (ds == null)
            {
                ds = source.ParentOfType<RadGridView>();
            }
            IList<string> itemSource = ds.ItemsSource as IList<string>;
            string payload = e.Options.Payload as string;
            if (e.Options.Status == DragStatus.DragComplete)
            {
                // Removing the payload here, after the destination's Add, turns the copy into a
                // move.
                if (payload != null && itemSource.Contains(payload))
                {
                    itemSource.Remove(payload);
                }
            }
        }
    }
}
