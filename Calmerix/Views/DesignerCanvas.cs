using DiagramDesigner.Helpers;
using DiagramDesigner.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Calmerix.Views
{
    /// <summary>
    /// The surface of a machine or axis diagram: a toolbox item dropped on it becomes a new item
    /// of its type at the drop point, with the toolbox item's file, handed to AddItemCommand.
    /// </summary>
    public class DesignerCanvas : Canvas
    {
        public static readonly DependencyProperty AddItemCommandProperty = DependencyProperty.Register(
            nameof(AddItemCommand), typeof(ICommand), typeof(DesignerCanvas));

        public DesignerCanvas()
        {
            AllowDrop = true;
            Background = System.Windows.Media.Brushes.White;
        }

        public ICommand AddItemCommand
        {
            get { return (ICommand)GetValue(AddItemCommandProperty); }
            set { SetValue(AddItemCommandProperty, value); }
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            var data = e.Data.GetData(typeof(ToolBoxData)) as ToolBoxData;
            if (data == null || AddItemCommand == null)
                return;
            var item = (data.Type.GetConstructor(Type.EmptyTypes) != null
                ? Activator.CreateInstance(data.Type)
                : Activator.CreateInstance(data.Type, data.Title)) as DiagramDesignerItemBase;
            if (item == null)
                return;
            Point position = e.GetPosition(this);
            item.Left = Math.Max(0, position.X);
            item.Top = Math.Max(0, position.Y);
            item.ContentFile = data.ContentFile;
            AddItemCommand.Execute(item);
            e.Handled = true;
        }
    }
}
