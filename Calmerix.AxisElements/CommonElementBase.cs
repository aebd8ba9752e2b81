using System;
using System.ComponentModel;
using DiagramDesigner.Models;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Whatever the axis toolbox offers: the elements of the chain, and the plotter. Each class
    /// is exported to MEF, and the program lists the exports by Category.
    /// </summary>
    [Serializable]
    public abstract class CommonElementBase : DiagramDesignerItemBase
    {
        /// <summary>
        /// In a Lite decorator, the full element that it shows and edits.
        /// </summary>
        protected CommonElementBase _parent;

        public abstract string Name { get; set; }

        [Browsable(false)]
        public string Title { get; set; }

        [Browsable(false)]
        public string Category { get; set; }

        [Browsable(false)]
        public Uri ImageUri { get; set; }

        /// <summary>
        /// The motion and load on the load side of the element.
        /// </summary>
        [Browsable(false)]
        public ProfileType InProfile { get; set; } = new ProfileType();

        /// <summary>
        /// The motion and load on the motor side of the element.
        /// </summary>
        [Browsable(false)]
        public ProfileType OutProfile { get; set; } = new ProfileType();

        /// <summary>
        /// Makes this element the simplified (Lite) face of the full element given: its
        /// properties read and write that element.
        /// </summary>
        public virtual void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            _parent = parent;
            Left = parent.Left;
            Top = parent.Top;
            ItemWidth = parent.ItemWidth;
            ItemHeight = parent.ItemHeight;
        }

        /// <summary>
        /// The full element that this Lite decorator stands for, taking its place on the diagram;
        /// an element that decorates nothing is itself.
        /// </summary>
        public virtual CommonElementBase ReplaceByFullElement()
        {
            if (_parent == null)
                return this;
            _parent.Left = Left;
            _parent.Top = Top;
            return _parent;
        }
    }
}
