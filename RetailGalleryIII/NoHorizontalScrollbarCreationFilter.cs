using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace RetailGalleryIII
{
    /// <summary>
    /// Creation filter for Infragistics trees that strips the horizontal scrollbar and its corner
    /// piece, then stretches the remaining elements to fill the freed space.
    /// </summary>
    class NoHorizontalScrollbarCreationFilter : IUIElementCreationFilter
    {
        #region IUIElementCreationFilter Members

        public void AfterCreateChildElements(UIElement parent)
        {

        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            if (parent is HorizontalScrollbarUIElement)
            {
                // Removing the element from its parent's children drops it from layout and drawing
                // entirely.
                parent.Parent.ChildElements.Remove(parent);
            }
            else if (parent is ScrollbarIntersectionUIElement)
            {
                parent.Parent.ChildElements.Remove(parent);
            }
            else if (parent is VerticalScrollbarUIElement)
            {
                // The vertical scrollbar keeps its width and takes the parent's full inner height;
                // the client area takes the parent's full inner size, the room left by the removed
                // elements.
                parent.Rect = new System.Drawing.Rectangle(parent.Rect.X, parent.Rect.Y, parent.Rect.Width, parent.Parent.RectInsideBorders.Height);
            }
            else if (parent is NodeClientAreaUIElement)
            {
                parent.Rect = new System.Drawing.Rectangle(parent.Rect.X, parent.Rect.Y, parent.Parent.RectInsideBorders.Width, parent.Parent.RectInsideBorders.Height);
            }
            
            // Returning false lets normal child creation continue for every element.
            return false;
        }

        #endregion
    }
}
