using System;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

public class ElementsTests
{
    [Fact]
    public void ListViewItemCollectionRaisesInsertAndRemoveButNotClear()
    {
        RadListViewItemCollection items = new RadListViewItemCollection();
        List<string> seen = new List<string>();
        items.CollectionChanged += (s, e) => seen.Add(e.Operation + ":" + e.Index + ":" + ((RadListViewItem)e.Target).Text);

        RadListViewItem first = new RadListViewItem("one");
        items.Add(first);
        items.Insert(0, new RadListViewItem("zero"));
        items.Remove(first);
        items.Clear();

        Assert.Equal(new[] { "Inserted:0:one", "Inserted:0:zero", "Removed:1:one" }, seen);
        Assert.Throws<ArgumentException>(() => items.Remove(first));
    }

    [Fact]
    public void ListViewShowsAddedItemsAndSelectionReachesTheirParts()
    {
        using (RadListView listView = new RadListView())
        {
            RadListViewItem item = new RadListViewItem("Tool window", null);
            listView.Items.Add(item);
            Assert.Same(listView.ListViewElement, item.Parent);

            item.IsSelected = true;
            foreach (RadElement part in item.ChildrenHierarchy)
            {
                Assert.True((bool)part.GetValue(RadListViewItem.IsSelectedProperty));
            }

            listView.Items.Remove(item);
            Assert.Null(item.Parent);
        }
    }

    [Fact]
    public void WaitingBarItemClampsStepAndSpeedAndKeepsDefaults()
    {
        RadWaitingBarItem item = new RadWaitingBarItem();
        Assert.Equal(20, item.WaitingBarWidth);
        Assert.Equal(-1, item.ImageIndex);

        item.WaitingBarStep = -5;
        item.WaitingBarSpeed = 250;
        item.WaitingBarWidth = -3;

        Assert.Equal(0, item.WaitingBarStep);
        Assert.Equal(100, item.WaitingBarSpeed);
        Assert.Equal(-3, item.WaitingBarWidth);
    }
}
