/*
 * Removes diagram items from an axis document, clears the selection, reports the chosen item to
 * the shared property view, and saves the axis canvas as a PNG. All removals go through
 * ExecuteRemoveItemCommand. For elements it closes related open documents and then removes the
 * element from the axis model. For connectors it first disconnects the model or plotter link, then
 * removes the connector from Items, while plotters just leave Items. Delete-selected runs it on
 * connectors touching selected items first, then on selected connectors, then on selected
 * elements. The render command is built once on first use and records the saved image path on the
 * axis.
 */
namespace Calmerix.ViewModels {
    using DiagramDesigner.ViewModels;
    using Calmerix.AxisElements;
    using Calmerix.DataBase;
    using Calmerix.Helpers;
    using Calmerix.Main;
    using Calmerix.Models;
    using Calmerix.Views;
    using OxyPlot;
    using OxyPlot.Series;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
    using DiagramDesigner.Models;
    using System.Windows.Media;
    using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;
    using System.IO;

    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel {

        /// <summary>
        /// Ignores any parameter that is not a DiagramDesignerElementsBase. When the axis model
        /// reports an error, the message is shown and the method returns before any later step for
        /// that item.
        /// </summary>
        private void ExecuteRemoveItemCommand(object parameter) {
            if (parameter is DiagramDesignerElementsBase) {
                DiagramDesignerElementsBase itemToRemove = parameter as DiagramDesignerElementsBase;

                if (itemToRemove is ElementsBase) {
                    // Removing a carriage affects the other axes in Others_Axis. For each one, its
                    // open axis document and every open plot of an element on that axis are
                    // closed.
                    if (itemToRemove is Carriatge) {
                        foreach (Axis otherAxis in AsociatedAxis.Others_Axis) {
                            // Matching is on the exact type, so subclasses of AxisDocumentViews
                            // are not picked up. The list is rebuilt on each pass of the outer
                            // loop.
                            var OtherAxisViewModel = new List<AxisDocumentViews>(VM.OpenDocuments.Where(x => x.GetType() == typeof(AxisDocumentViews)).ToList().Cast<AxisDocumentViews>());
                            if (OtherAxisViewModel.Any(x => x.AsociatedAxis == otherAxis)) {
                                VM.OpenDocuments.Remove(OtherAxisViewModel.First(x => x.AsociatedAxis == otherAxis));
                            }


                            // Plots are copied into a separate list so that removing from
                            // OpenDocuments does not change the sequence being enumerated.
                            List<PlotsViewsModel> plots = new List<PlotsViewsModel>(VM.OpenDocuments.Where(x => x.GetType() == typeof(PlotsViewsModel)).ToList().Cast<PlotsViewsModel>());
                            foreach (PlotsViewsModel item in plots) {
                                if (otherAxis.Items.Contains(item.AssociatedElement)) {
                                    VM.OpenDocuments.Remove(item);
                                }
                            }
                        }
                    } else {
                        List<PlotsViewsModel> plots = new List<PlotsViewsModel>(VM.OpenDocuments.Where(x => x.GetType() == typeof(PlotsViewsModel)).ToList().Cast<PlotsViewsModel>());
                        foreach (PlotsViewsModel item in plots) {
                            if (item.AssociatedElement == itemToRemove) {
                                VM.OpenDocuments.Remove(item);
                            }
                        }
                    }

                    // Documents are closed before the model removal. The motor reset below runs
                    // only when the removal returns ERROR_AXIS_OK.
                    AxisErrors res = AsociatedAxis.RemoveElement(itemToRemove as ElementsBase);
                    if (res != AxisErrors.ERROR_AXIS_OK) {
                        App.Message_Error(res);
                        return;
                    }

                    // Clears the motor link, then refreshes the stability colour binding and the
                    // motor tabs, since both depend on AssociatedMotor.
                    if (itemToRemove is Motor) {
                        AssociatedMotor = null;
                        RaisePropertyChanged(() => StabilityRatioColor);
                        ViewMotorTabs();
                        SelectTabs();
                    }
                } else if (itemToRemove.GetType() == typeof(ConnectorModel)) {
                    ConnectorModel connector = itemToRemove as ConnectorModel;

                    // Only a connector with a fully created sink has two real ends to unlink.
                    // Otherwise it is just taken out of Items.
                    if (connector.SinkConnectorInfo is FullyCreatedConnectorInfo) {
                        // If either end is a Plotter, only the plotter's link is cleared and the
                        // axis model is not asked to disconnect anything.
                        if (connector.SourceConnectorInfo.DataItem is Plotter) {
                            Plotter plotter = connector.SourceConnectorInfo.DataItem as Plotter;
                            plotter.ElementConnectedTo = null;
                        } else if ((connector.SinkConnectorInfo as FullyCreatedConnectorInfo).DataItem is Plotter) {
                            Plotter plotter = (connector.SinkConnectorInfo as FullyCreatedConnectorInfo).DataItem as Plotter;
                            plotter.ElementConnectedTo = null;
                        } else {
                            ElementsBase source = connector.SourceConnectorInfo.DataItem as ElementsBase;
                            ElementsBase sink = (connector.SinkConnectorInfo as FullyCreatedConnectorInfo).DataItem as ElementsBase;

                            var res = AsociatedAxis.DisConnectElements(source, sink);
                            // On failure the connector stays in Items.
                            if (res != AxisErrors.ERROR_AXIS_OK) {
                                App.Message_Error(res);
                                return;
                            }
                        }
                    }

                    Items.Remove(itemToRemove);

                } else if (itemToRemove.GetType() == typeof(Plotter)) {
                    // A plotter has no axis-model entry, so removing it from Items is enough.
                    Items.Remove(itemToRemove);
                }
            }
        }

        public RelayCommand ClearSelectedItemsCommand { get; private set; }
        private void ExecuteClearSelectedItemsCommand(object parameter) {
            // Only IsSelected changes, and Items itself is not modified.
            foreach (DiagramDesignerElementsBase item in Items) {
                item.IsSelected = false;
            }
        }

        public RelayCommand DeleteSelectedItemsCommand { get; private set; }
        private void ExecuteDeleteSelectedItemsCommand(object parameter) {
            List<DiagramDesignerElementsBase> selectedItems = new List<DiagramDesignerElementsBase>();
            List<DiagramDesignerElementsBase> itemsToRemove = new List<DiagramDesignerElementsBase>();

            selectedItems = SelectedItems;

            // A connector whose source and sink are both selected is added to itemsToRemove twice.
            foreach (var connector in Items.OfType<ConnectorModel>()) {
                if (ItemsToDeleteHasConnector(selectedItems, connector.SourceConnectorInfo)) {
                    itemsToRemove.Add(connector);
                }
                // The sink is tested only when it is fully created, because
                // ItemsToDeleteHasConnector needs a FullyCreatedConnectorInfo to read DataItem.
                if (connector.SinkConnectorInfo is FullyCreatedConnectorInfo && ItemsToDeleteHasConnector(selectedItems, (FullyCreatedConnectorInfo)connector.SinkConnectorInfo)) {
                    itemsToRemove.Add(connector);
                }
            }

            // Removals run from a separate list, because ExecuteRemoveItemCommand removes from
            // Items and Items cannot change while it is being enumerated.
            foreach (var item in itemsToRemove) {
                ExecuteRemoveItemCommand(item);
            }

            foreach (var item in selectedItems.OfType<ConnectorModel>()) {
                ExecuteRemoveItemCommand(item);
            }

            // Elements are removed last, after every connector touching them has been handled
            // while both ends were still present.
            foreach (var item in selectedItems.OfType<CommonElementBase>()) {
                ExecuteRemoveItemCommand(item);
            }
        }

        /// <summary>
        /// True when the element that owns this connector is in the list, as decided by
        /// List.Contains.
        /// </summary>
        bool ItemsToDeleteHasConnector(List<DiagramDesignerElementsBase> itemsToRemove, FullyCreatedConnectorInfo connector) {
            return itemsToRemove.Contains(connector.DataItem);
        }

        /// <summary>
        /// Updates VM.LastObjectSelected to a dynamic view model for an element or plotter. Any
        /// other item clears it.
        /// </summary>
        public void NewItemSelected(DiagramDesignerItemBase item) {
            string name;
            if (item is ElementsBase) {
                lastItemSelected = item as ElementsBase;
                // The gearbox option is enabled only for an exact ReductionGear on an axis whose
                // status is Axis_Ok and that has no MechanicalCam. EnableGBOptVisibility is set
                // opposite to it: Hidden when enabled, Visible when disabled.
                if(lastItemSelected.GetType() == typeof(ReductionGear) && AsociatedAxis.Status == AxisStatus.Axis_Ok && !(AsociatedAxis.Items.OfType<MechanicalCam>()).Any()){
                    EnableGBOpt = true;
                    EnableGBOptVisibility = Visibility.Hidden;
                }
                else{
                    EnableGBOpt = false;
                    EnableGBOptVisibility = Visibility.Visible;
                }
                ElementsBase elementBase = item as ElementsBase;
                string strResourceStrings = "Calmerix.Properties.Strings";
                ResourceManager myManagerStrings = new ResourceManager(strResourceStrings, typeof(Strings).Assembly);
                // The display name is looked up under "Element_" plus the title. For example,
                // Title "Motor" reads key "Element_Motor", and a missing or blank entry falls back
                // to the raw title.
                string resourceStrings = myManagerStrings.GetString("Element_" + elementBase.Title);
                name = string.IsNullOrWhiteSpace(resourceStrings) ? elementBase.Title : resourceStrings;
                VM.LastObjectSelected = DynamicViewModelFactory.CreateDynamicInstance(elementBase, typeof(DynamicViewModel), name);
            } else if (item is Plotter) {
                Plotter plotter = item as Plotter;
                string strResourceStrings = "Calmerix.Properties.Strings";
                ResourceManager myManagerStrings = new ResourceManager(strResourceStrings, typeof(Strings).Assembly);
                string resourceStrings = myManagerStrings.GetString("Element_" + plotter.Title);
                name = string.IsNullOrWhiteSpace(resourceStrings) ? plotter.Title : resourceStrings;
                VM.LastObjectSelected = DynamicViewModelFactory.CreateDynamicInstance(plotter, typeof(DynamicViewModel), name);
            } else {
                VM.LastObjectSelected = null;
            }
        }

        public ICommand RenderCommand {
            get {
                if (_renderCommand == null) {
                    // Created on first access and reused afterwards.
                    _renderCommand = new RelayCommand(param => this.RenderAxis(param));
                }
                return _renderCommand;
            }
        }

        private void RenderAxis(object param) {
            // The parameter must be a ScrollViewer, because the cast throws otherwise. The bitmap
            // uses the viewport size truncated to whole pixels at 96 DPI, so a 812.6 by 400.9
            // viewport gives 812 by 400.
            ScrollViewer canvasAxis = (ScrollViewer)param;
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)canvasAxis.ViewportWidth, (int)(canvasAxis.ViewportHeight), 96, 96, PixelFormats.Default);
            rtb.Render(canvasAxis);
            BitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(rtb));
            // The file name is unique per machine and axis, for example
            // Machine3Axis7Background.png in TEMP. Rendering again replaces the file.
            string path = System.Environment.GetEnvironmentVariable("TEMP") + "\\Machine" + AsociatedMachine.Id.ToString() + "Axis" + AsociatedAxis.Id.ToString() + "Background.png";
            using (var fs = System.IO.File.Create(path)) {
                pngEncoder.Save(fs);
            }
            // The path is stored only after the file is written, so if saving throws,
            // PictureRenderedPath keeps its earlier value.
            AsociatedAxis.PictureRenderedPath = path;
        }
    }
}
