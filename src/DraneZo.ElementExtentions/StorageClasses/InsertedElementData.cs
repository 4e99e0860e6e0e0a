/*
 * Keeps a list of pairs linking a related Revit element to an inserted element, and can remove the
 * first pair whose inserted element has a given UniqueId.
 */
using DraneZo.ElementUtils;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace DraneZo.ElementExtentions.StorageClasses
{
    public class InsertedElementData
    {
        public List<InsertedElementDataItem> Items;
        public InsertedElementData()
        {
            Items = new List<InsertedElementDataItem>();
        }
        public InsertedElementDataItem AddItem(Element RelatedElement, Element InsertedElement)
        {
            InsertedElementDataItem res = new InsertedElementDataItem();
            res.RelatedElement = RelatedElement;
            res.InsertedElement = InsertedElement;
            // Going through the other overload applies its null check on Items.
            AddItem(res);
            return res;
        }
        public void AddItem(InsertedElementDataItem item)
        {
            // Items is a public field that outside code can set to null, so it is recreated here.
            if (Items == null )
            {
                Items = new List<InsertedElementDataItem>();
            }
            Items.Add(item);
        }
        public void Delete(Element Inserted) {
            if (Items != null)
            {
                foreach (InsertedElementDataItem item in Items)
                {
                    // Elements are matched by UniqueId rather than by reference.
                    if (item.InsertedElement.UniqueId == Inserted.UniqueId)
                    {
                        Items.Remove(item);
                        // Returning right after Remove stops the foreach from running on over the
                        // changed list, which would throw InvalidOperationException.
                        return;
                    }
                }
            }
        }
    }
}
