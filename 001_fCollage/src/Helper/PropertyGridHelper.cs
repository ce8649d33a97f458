/*
 * Extension methods that expand entries in a Windows Forms PropertyGrid, starting from its
 * currently selected grid item. A category can be expanded by its label. A private recursive walk
 * opens every expandable property beneath an item, starting either at the selected item itself or
 * at each of its children. A boolean-carrying attribute is declared alongside.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace fCollage.Helper
{
    public static class PropertyGridExtension
    {
        /// <summary>
        /// Only direct children of the selected item are checked, so a deeper category is not
        /// reached. Every child whose label matches is expanded, not just the first.
        /// </summary>
        public static void ExpandGroupName(this PropertyGrid propertyGrid, string groupName)
        {
            foreach (GridItem item in propertyGrid.SelectedGridItem.GridItems)
            {
                if (item == null) continue;
                if (item.GridItemType == GridItemType.Category &&
                    item.Label == groupName)
                {
                    item.Expanded = true;
                }
            }
        }

        public static void ExpandItemWithInitialExpandedAttribute(
            this PropertyGrid propertyGrid)
        {
            ExpandItemWithInitialExpandedAttribute(propertyGrid, propertyGrid.SelectedGridItem);
        }

        public static void ExpandSelectedGridItem(this PropertyGrid propertyGrid)
        {
            foreach (GridItem item in propertyGrid.SelectedGridItem.GridItems)
            {
                ExpandItemWithInitialExpandedAttribute(propertyGrid, item);
            }
        }

        /// <summary>
        /// Walks depth-first. It expands the item when it is an expandable property, then recurses
        /// into all its children. Categories are not expanded here, but their children are still
        /// walked. A null item ends that branch.
        /// </summary>
        private static void ExpandItemWithInitialExpandedAttribute(
            PropertyGrid propertyGrid, GridItem gridItem)
           
        {
            if (gridItem != null)
            {
                if (gridItem.GridItemType == GridItemType.Property && gridItem.Expandable)
                {
                    gridItem.Expanded = true;
                }
                foreach (GridItem childItem in gridItem.GridItems)
                {
                    ExpandItemWithInitialExpandedAttribute(propertyGrid, childItem);
                }
            }
           
        }
    }

    public class PropertyGridInitialExpandedAttribute : Attribute
    {
        public bool InitialExpanded { get; set; }
        public PropertyGridInitialExpandedAttribute(bool initialExpanded)
        {
            InitialExpanded = initialExpanded;
        }
    }
}
