/*
 * Flattens a project's machine reports into an ordered list of text lines and picture paths, then
 * prints that list page by page. The constructor builds the list once; Print asks for a printer,
 * resets the read position and starts printing, and each PrintPage call draws blocks from that
 * position until the page is full, so the position carries over from page to page. Text lines are
 * stored with a bold flag, pictures as file paths; two or four leading spaces mark nesting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calmerix.Models;

namespace Calmerix.Reports
{
    /// <summary>
    /// Prints the reports of a project's machines: for each machine its controller, then each
    /// axis with its parts, elements, sizing results and curves, then each robot.
    /// </summary>
    public class ReportPrinter
    {
        /// <summary>
        /// Each entry is either a KeyValuePair of text and bold flag or a picture path string;
        /// PrintPage tells them apart by type.
        /// </summary>
        private readonly List<object> _blocks = new List<object>();
        /// <summary>
        /// Index of the first block not yet printed; it survives between PrintPage calls so each
        /// page resumes where the last one stopped.
        /// </summary>
        private int _next;

        public ReportPrinter(Project project, List<MachineReport> machines)
        {
            Line(project.Name, true);
            foreach (MachineReport machine in machines)
            {
                Line(machine.MachineLabel + " " + machine.Name, true);
                Line(machine.ControllerLabel + ": " + machine.ControllerName + ", " + machine.ControllerType + ", " + machine.ControllerSupply, false);
                Image(machine.MachineImagePath);
                foreach (AxisReport axis in machine.AxesReport)
                {
                    Line(axis.AxisLabel + " " + axis.Name, true);
                    Image(axis.AxisImagePath);
                    foreach (AccessoryReport part in axis.AccessoriesReport)
                        Line("  " + part.AccessoryName + ": " + part.Model + " x " + part.Quantity, false);
                    foreach (ItemReport item in axis.ItemReports)
                    {
                        Line("  " + item.Name, true);
                        foreach (PropertyReport property in item.PropertiesReport)
                            Line("    " + property.PropertyName + ": " + property.Value, false);
                    }
                    // The sizing block is printed only when the axis has a results table; each row
                    // lists its values in columns joined by slashes.
                    SizingResultsDataReport sizing = axis.SizingResultTable;
                    if (sizing != null)
                    {
                        Line("  " + sizing.ResultTittle + ": " + sizing.CalcResultCaption1 + " / " + sizing.CalcResultCaption2 + " / " + sizing.CalcResultCaption3 + " / " + sizing.CalcResultCaption4, true);
                        Line("    " + sizing.CalcSpeedLabel + ":  / " + sizing.CalcMaxSpeedOut + " / " + sizing.CalcMotorMaxSpeed + " / " + sizing.CalcSpeedRatio, false);
                        Line("    " + sizing.CalcMaxTorqueLabel + ": " + sizing.CalcMaxTorqueIn + " / " + sizing.CalcMaxTorqueOut + " / " + sizing.CalcMotorMaxTorque + " / " + sizing.CalcMaxTorqueRatio, false);
                        Line("    " + sizing.CalcRmsTorqueLabel + ": " + sizing.CalcRmsTorqueIn + " / " + sizing.CalcRmsTorqueOut + " / " + sizing.CalcMotorRmsTorque + " / " + sizing.CalcRmsTorqueRatio, false);
                        Line("    " + sizing.CalcInertiaLabel + ": " + sizing.CalcInertiaIn + " / " + sizing.CalcInertiaOut + " / " + sizing.CalcMotorInertia + " / " + sizing.CalcInertiaRatio, false);
                        Line("    " + sizing.CalcEnergyLabel + ": " + sizing.CalcEnergyIn + " / " + sizing.CalcEnergyOut + " /  / " + sizing.CalcEnergyRatio, false);
                        Line("    " + sizing.CalcPowerRegenerationLabel + ": " + sizing.CalcPowerRegenerationIn + " / " + sizing.CalcPowerRegenerationOut, false);
                        Line("    " + sizing.RegenerationTittle + ": " + sizing.ExternalR, false);
                    }
                    foreach (GraphReport graph in axis.GraphReports)
                        Image(graph.Path);
                }
                foreach (RobotReport robot in machine.RobotsReport)
                {
                    Line(robot.Name + ": " + robot.RobotModel + ", " + robot.CycleTime + " s, " + robot.RobotEvaluation, true);
                    foreach (GraphReport graph in robot.GraphReports)
                        Image(graph.Path);
                }
            }
        }

        private void Line(string text, bool bold)
        {
            _blocks.Add(new KeyValuePair<string, bool>(text, bold));
        }

        private void Image(string path)
        {
            // A picture with no path, or whose file is not on disk, is left out of the report
            // instead of adding a block.
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                _blocks.Add(path);
        }

        /// <summary>
        /// Asks for a printer and prints.
        /// </summary>
        public void Print()
        {
            using (var document = new PrintDocument())
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                // Reset so that printing the same report again starts from its first block.
                _next = 0;
                document.PrintPage += PrintPage;
                document.Print();
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            using (var plain = new Font("Arial", 9))
            using (var bold = new Font("Arial", 9, FontStyle.Bold))
            {
                float y = e.MarginBounds.Top;
                while (_next < _blocks.Count)
                {
                    if (_blocks[_next] is KeyValuePair<string, bool> line)
                    {
                        Font font = line.Value ? bold : plain;
                        float height = font.GetHeight(e.Graphics);
                        // A line that would cross the bottom margin ends the page and is printed
                        // first on the next one.
                        if (y + height > e.MarginBounds.Bottom)
                            break;
                        e.Graphics.DrawString(line.Key, font, Brushes.Black, e.MarginBounds.Left, y);
                        y += height;
                    }
                    else
                    {
                        using (var picture = System.Drawing.Image.FromFile((string)_blocks[_next]))
                        {
                            // A picture keeps its own width unless that is wider than the margins,
                            // and its height is scaled to keep the aspect ratio: a 1000 by 500
                            // picture in a 650 wide area is drawn 650 by 325.
                            float width = System.Math.Min(e.MarginBounds.Width, picture.Width);
                            float height = picture.Height * width / picture.Width;
                            // A picture that does not fit moves to the next page, except at the
                            // top of a page, where it is drawn anyway past the bottom margin, so a
                            // picture taller than the page cannot produce endless blank pages.
                            if (y + height > e.MarginBounds.Bottom && y > e.MarginBounds.Top)
                                break;
                            e.Graphics.DrawImage(picture, e.MarginBounds.Left, y, width, height);
                            y += height;
                        }
                    }
                    _next++;
                }
                // Asks for another page while blocks remain; the next PrintPage call continues
                // from _next.
                e.HasMorePages = _next < _blocks.Count;
            }
        }
    }
}
