// Stand-in for the controller simulator that the robot document drives. The real simulator is a
// host program that runs the controller's robot program; it cannot be had here and is not rebuilt.
// This stand-in keeps the variables it is asked for, runs a started program at once to its end,
// and writes the trajectory file of the points that the program was given: the samples of one
// cycle, a task period apart, each marked with the point it leads to (numbered from 0). It has no
// robot model, so positions, joint angles and speeds stay at zero. The trajectory goes to the
// folder that the environment variable SIMULATOR_CARD names (the simulator's memory card), or else
// to the working folder; the folder is created when it is missing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace ControllerSimulator
{
    public static class Simulator
    {
        private const string TrajectoryFileName = "W_File_V110.txt";

        /// <summary>
        /// The primary period of the simulated controller [ms].
        /// </summary>
        private const double TaskPeriod = 4;

        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        private static bool _connected;

        public static bool Initialize()
        {
            _connected = true;
            return true;
        }

        public static void Terminate()
        {
            _connected = false;
        }

        /// <summary>
        /// Runs one command line: "GetVarAddrText 1 VAR://name" answers the variable's address,
        /// "SetVarText address value" writes it and "GetVarText address" answers its value. The
        /// answer is written into reply; the result is 0 when the command was acknowledged.
        /// </summary>
        public static int Command(string command, char[] reply)
        {
            Array.Clear(reply, 0, reply.Length);
            string[] parts = command.Split(new[] { ' ' }, 3);
            if (!_connected || parts.Length < 2)
                return 1;
            switch (parts[0])
            {
                case "GetVarAddrText":
                    if (parts.Length < 3 || !parts[2].StartsWith("VAR://"))
                        return 2;
                    Answer(parts[2], reply);
                    return 0;
                case "SetVarText":
                    Values[parts[1]] = parts.Length > 2 ? parts[2] : "";
                    if (parts[1] == "VAR://Prg_In" && Values[parts[1]] == "1")
                        RunProgram();
                    return 0;
                case "GetVarText":
                    string value;
                    if (!Values.TryGetValue(parts[1], out value))
                        value = "0";
                    int number;
                    if (int.TryParse(value, out number))
                        reply[0] = (char)number;
                    else
                        Answer(value, reply);
                    return 0;
                default:
                    return 3;
            }
        }

        private static void Answer(string text, char[] reply)
        {
            text.CopyTo(0, reply, 0, Math.Min(text.Length, reply.Length));
        }

        /// <summary>
        /// The robot program: Prg_Points holds the time of each move [ms]. It ends with Prg_Out 1
        /// once the trajectory is written, or 2 with its error variables set when there is no
        /// move to run.
        /// </summary>
        private static void RunProgram()
        {
            string points;
            Values.TryGetValue("VAR://Prg_Points", out points);
            List<double> times = (points ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToList();
            if (times.Count == 0 || times.Sum() <= 0)
            {
                Values["VAR://Error_FBCode"] = "1";
                Values["VAR://Error_Id"] = "1";
                Values["VAR://Error_Point"] = "0";
                Values["VAR://Prg_Out"] = "2";
                return;
            }
            double cycle = times.Sum();
            int samples = (int)Math.Ceiling(cycle / TaskPeriod);
            var text = new StringBuilder();
            text.AppendLine("CPUTaskTime;NbrOfPoints;RobotCycleTime");
            text.AppendLine(Number(TaskPeriod) + ";" + samples + ";" + Number(cycle / 1000));
            Block(text, "X;Y;Z;Rz", samples, i => "0;0;0;0");
            Block(text, "M1;M2;M3;Srot", samples, i => "0;0;0;0");
            Block(text, "PointNbr", samples, i => PointAt(times, i * TaskPeriod).ToString(CultureInfo.InvariantCulture));
            Block(text, "TcpVelocity", samples, i => "0");
            text.AppendLine("End");
            string card = Environment.GetEnvironmentVariable("SIMULATOR_CARD") ?? Directory.GetCurrentDirectory();
            Directory.CreateDirectory(card);
            File.WriteAllText(Path.Combine(card, TrajectoryFileName), text.ToString());
            Values["VAR://Error_FBCode"] = "0";
            Values["VAR://Error_Id"] = "0";
            Values["VAR://Error_Point"] = "0";
            Values["VAR://Prg_Out"] = "1";
        }

        private static void Block(StringBuilder text, string titles, int samples, Func<int, string> line)
        {
            text.AppendLine(titles);
            for (int i = 0; i < samples; i++)
                text.AppendLine(line(i));
        }

        private static int PointAt(List<double> times, double time)
        {
            double end = 0;
            for (int i = 0; i < times.Count; i++)
            {
                end += times[i];
                if (time < end)
                    return i;
            }
            return times.Count - 1;
        }

        private static string Number(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
