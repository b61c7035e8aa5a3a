// Stands in for the Infragistics.Win element model: the elements a tree is laid out from, which
// a creation filter may change before they are used.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }

    public class UIElementsCollection : List<UIElement>
    {
    }

    public class UIElement
    {
        private UIElement parent;
        private UIElementsCollection childElements = new UIElementsCollection();
        private Rectangle rect;
        internal object context;

        public UIElement Parent
        {
            get { return parent; }
        }

        public UIElementsCollection ChildElements
        {
            get { return childElements; }
        }

        public Rectangle Rect
        {
            get { return rect; }
            set { rect = value; }
        }

        public Rectangle RectInsideBorders
        {
            get { return rect; }
        }

        internal void Add(UIElement child, Rectangle childRect)
        {
            child.parent = this;
            child.rect = childRect;
            childElements.Add(child);
        }

        /// <summary>
        /// The context of the given type held by this element or the nearest parent that has one.
        /// </summary>
        public object GetContext(Type type)
        {
            for (UIElement e = this; e != null; e = e.parent)
            {
                if (e.context != null && type.IsInstanceOfType(e.context))
                    return e.context;
            }
            return null;
        }

        /// <summary>
        /// The deepest element whose rectangle holds the point, or null when this one does not.
        /// </summary>
        public virtual UIElement ElementFromPoint(Point point)
        {
            if (!rect.Contains(point))
                return null;
            for (int i = childElements.Count - 1; i >= 0; i--)
            {
                UIElement found = childElements[i].ElementFromPoint(point);
                if (found != null)
                    return found;
            }
            return this;
        }
    }
}
