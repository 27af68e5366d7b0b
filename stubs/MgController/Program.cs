// Stand-in for the controller ("MG"), a device that these machines lack. It answers the panel's
// UDP search and serves the panel's TCP commands (see src/TouchPanel/TcpConnection.cs) from its
// own state: function states and inputs, parameters, values, car-heating schedules, its clock
// and the files of its configuration folder. It prints one line per command it receives.
//
//   mono MgController.exe -port P -dir FOLDER -name NAME [-values FILE] [-address 127.0.0.1] [-tcpport T]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MgController
{
    class Program
    {
        static string Folder = ".";
        static string Name = "MgController";
        static Dictionary<uint, bool> States = new Dictionary<uint, bool>();
        static Dictionary<string, bool> Inputs = new Dictionary<string, bool>();
        static Dictionary<string, int> Params = new Dictionary<string, int>();
        static Dictionary<string, int> Values = new Dictionary<string, int>();
        static Dictionary<string, string> CarHeating = new Dictionary<string, string>();
        static TimeSpan ClockOffset = TimeSpan.Zero;

        static int Main(string[] args)
        {
            int port = 0, tcpPort = 0;
            IPAddress address = IPAddress.Loopback;
            string valuesFile = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "-port": port = int.Parse(args[i + 1]); break;
                    case "-tcpport": tcpPort = int.Parse(args[i + 1]); break;
                    case "-address": address = IPAddress.Parse(args[i + 1]); break;
                    case "-dir": Folder = args[i + 1]; break;
                    case "-name": Name = args[i + 1]; break;
                    case "-values": valuesFile = args[i + 1]; break;
                    default: port = 0; i = args.Length; break;
                }
            }
            if (port <= 0)
            {
                Console.Error.WriteLine("usage: MgController.exe -port P -dir FOLDER -name NAME [-values FILE] [-address A] [-tcpport T]");
                return 2;
            }
            // The panel listens on P+1 for the answer, so the TCP port defaults to the one after.
            if (tcpPort == 0)
                tcpPort = port + 2;
            Folder = Path.GetFullPath(Folder);
            if (valuesFile != null)
                LoadValues(valuesFile);

            TcpListener listener = new TcpListener(address, tcpPort);
            listener.Start();
            UdpClient receiver = Bind(address, port);
            UdpClient answerer = Bind(address, tcpPort);
            Thread discovery = new Thread(delegate() { Discovery(receiver, answerer, port); });
            discovery.IsBackground = true;
            discovery.Start();
            Log("Listening: UDP {0}:{1}, TCP {0}:{2}, folder {3}, name {4}", address, port, tcpPort, Folder, Name);

            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    Serve(client);
                }
            }
        }

        static UdpClient Bind(IPAddress address, int port)
        {
            UdpClient client = new UdpClient(AddressFamily.InterNetwork);
            client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            client.Client.Bind(new IPEndPoint(address, port));
            return client;
        }

        static void Log(string format, params object[] args)
        {
            Console.WriteLine(format, args);
            Console.Out.Flush();
        }

        /// <summary>
        /// Lines "item=value", keyed as the panel's poll items: "A,12=1", "B,12,0=215",
        /// "D,7,2,5=100", "E,7,5,0=schedule".
        /// </summary>
        static void LoadValues(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (line.Trim().Length == 0 || line.StartsWith("#") || eq < 0)
                    continue;
                string[] f = line.Substring(0, eq).Trim().Split(',');
                string value = line.Substring(eq + 1).Trim();
                switch (f[0])
                {
                    case "A":
                    case "C": States[uint.Parse(f[1])] = value == "1"; break;
                    case "B": Values[f[1] + "," + f[2]] = int.Parse(value); break;
                    case "D": Params[f[1] + "," + f[2] + "," + f[3]] = int.Parse(value); break;
                    case "E": CarHeating[f[1] + "," + f[3]] = value; break;
                }
            }
        }

        static void Discovery(UdpClient receiver, UdpClient answerer, int port)
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                string text = Encoding.ASCII.GetString(receiver.Receive(ref from));
                Log("UDP \"{0}\" from {1}", text, from);
                if (text == "TouchScreen MG Connect")
                {
                    byte[] answer = Encoding.ASCII.GetBytes("TouchScreen:" + Name);
                    answerer.Send(answer, answer.Length, new IPEndPoint(from.Address, port + 1));
                }
            }
        }

        static void Serve(TcpClient client)
        {
            Log("TCP connection from {0}", client.Client.RemoteEndPoint);
            NetworkStream stream = client.GetStream();
            BinaryReader reader = new BinaryReader(stream);
            BinaryWriter writer = new BinaryWriter(stream);
            try
            {
                while (Execute(reader.ReadUInt32(), reader, writer))
                {
                    writer.Flush();
                }
            }
            catch (IOException)
            {
            }
            Log("TCP connection closed");
        }

        static DateTime Now
        {
            get { return DateTime.Now + ClockOffset; }
        }

        static bool Execute(uint command, BinaryReader reader, BinaryWriter writer)
        {
            switch (command)
            {
                case 1:
                    Log("Close");
                    writer.Write(true);
                    writer.Flush();
                    return false;
                case 2:
                    {
                        DateTime t = Now;
                        Log("GetSysTime -> {0:yyyy-MM-dd HH:mm:ss}", t);
                        foreach (int v in new int[] { t.Year, t.Month, (int)t.DayOfWeek, t.Day, t.Hour, t.Minute, t.Second, t.Millisecond })
                            writer.Write(v);
                        return true;
                    }
                case 10:
                    {
                        uint key = ConfigKey();
                        Log("Alive -> {0:X}", key);
                        writer.Write(key);
                        return true;
                    }
                case 15:
                    Log("GetConfigDir -> {0}", Folder);
                    writer.Write(Folder);
                    return true;
                case 16:
                    {
                        writer.Write((uint)16);
                        writer.Flush();
                        string path = reader.ReadString();
                        string[] segments = path.Split('\\', '/');
                        string file = Path.Combine(Folder, segments[segments.Length - 1]);
                        byte[] data = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
                        Log("GetTpFile {0} -> {1} bytes", path, data.Length);
                        writer.Write(data.Length);
                        writer.Write(data);
                        return true;
                    }
                case 20:
                    {
                        string key = reader.ReadUInt32() + "," + reader.ReadUInt32() + "," + reader.ReadUInt32();
                        int value = Get(Params, key);
                        Log("GetParamValue {0} -> {1}", key, value);
                        writer.Write(value);
                        return true;
                    }
                case 21:
                    {
                        string key = reader.ReadUInt32() + "," + reader.ReadUInt32() + "," + reader.ReadUInt32();
                        int value = reader.ReadInt32();
                        Params[key] = value;
                        Log("SetParamValue {0} {1}", key, value);
                        writer.Write(true);
                        return true;
                    }
                case 22:
                    {
                        uint fx = reader.ReadUInt32();
                        Log("GetFunctionState {0} -> {1}", fx, State(fx));
                        writer.Write(State(fx));
                        return true;
                    }
                case 23:
                    {
                        uint fx = reader.ReadUInt32();
                        uint input = reader.ReadUInt32();
                        bool value = reader.ReadBoolean();
                        string key = fx + "," + input;
                        bool old;
                        Inputs.TryGetValue(key, out old);
                        Inputs[key] = value;
                        // Input 0 is an impulse input: each rising edge toggles the function.
                        if (input == 0 && value && !old)
                            States[fx] = !State(fx);
                        Log("SetFunctionInput {0} {1} {2} -> state {3}", fx, input, value, State(fx));
                        writer.Write(true);
                        return true;
                    }
                case 24:
                    {
                        string key = reader.ReadUInt32() + "," + reader.ReadUInt32();
                        int value = Get(Values, key);
                        Log("GetFunctionValues {0} -> {1}", key, value);
                        writer.Write(value);
                        return true;
                    }
                case 100:
                    {
                        writer.Write((int)100);
                        writer.Flush();
                        string items = reader.ReadString();
                        StringBuilder answer = new StringBuilder();
                        foreach (string item in items.Split('!'))
                        {
                            if (item.Length > 0)
                                answer.Append(ItemValue(item)).Append('/');
                        }
                        DateTime t = Now;
                        string time = string.Format("{0}-{1}-{2}-{3}-{4}", t.Month, t.Day, t.Year, t.Hour, t.Minute);
                        Log("GetMultiFunctionValues {0} -> {1} {2}", items, time, answer);
                        writer.Write(time);
                        writer.Write(true);
                        writer.Write(answer.ToString());
                        return true;
                    }
                case 101:
                    {
                        uint fx = reader.ReadUInt32();
                        uint nr = reader.ReadUInt32();
                        uint par = reader.ReadUInt32();
                        string text = reader.ReadString();
                        CarHeating[fx + "," + par] = text;
                        Log("SetMultiFunctionValues {0} {1} {2} {3}", fx, nr, par, text);
                        writer.Write(true);
                        return true;
                    }
                case 150:
                    {
                        int hour = (int)reader.ReadUInt32(), minute = (int)reader.ReadUInt32();
                        int day = (int)reader.ReadUInt32(), month = (int)reader.ReadUInt32(), year = (int)reader.ReadUInt32();
                        Log("SetSysTime {0} {1} {2} {3} {4}", hour, minute, day, month, year);
                        DateTime now = DateTime.Now;
                        ClockOffset = new DateTime(year, month, day, hour, minute, now.Second) - now;
                        return true;
                    }
                default:
                    Log("Unknown command {0}", command);
                    return false;
            }
        }

        static int Get(Dictionary<string, int> store, string key)
        {
            int value;
            store.TryGetValue(key, out value);
            return value;
        }

        static bool State(uint fx)
        {
            bool state;
            States.TryGetValue(fx, out state);
            return state;
        }

        /// <summary>
        /// A hash of Touch.cfg's bytes (FNV-1a), never 0, so that editing the file changes it.
        /// </summary>
        static uint ConfigKey()
        {
            string file = Path.Combine(Folder, "Touch.cfg");
            uint hash = 2166136261;
            if (File.Exists(file))
            {
                foreach (byte b in File.ReadAllBytes(file))
                    hash = (hash ^ b) * 16777619;
            }
            return hash == 0 ? 1 : hash;
        }

        /// <summary>
        /// A: and C: the function's state; B: a value; D: a parameter; E: a car-heating schedule.
        /// </summary>
        static string ItemValue(string item)
        {
            try
            {
                string[] f = item.Split(',');
                switch (f[0])
                {
                    case "A":
                    case "C": return State(uint.Parse(f[1])) ? "1" : "0";
                    case "B": return Get(Values, f[1] + "," + f[2]).ToString();
                    case "D": return Get(Params, f[1] + "," + f[2] + "," + f[3]).ToString();
                    case "E":
                        string text;
                        CarHeating.TryGetValue(f[1] + "," + f[3], out text);
                        return CarHeatingAnswer(text).Replace('/', '$').Replace(',', '%');
                }
            }
            catch (FormatException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            return "0";
        }

        /// <summary>
        /// The panel sends a schedule as "time1|time2|setpoint1|setpoint2|" and five slots each
        /// closed by '|', with the setpoints in tenths. It reads one back as nine fields with the
        /// setpoints in degrees, so that is how the controller answers. A schedule never set is
        /// all zero and has no slots.
        /// </summary>
        static string CarHeatingAnswer(string sent)
        {
            string[] f = (sent ?? "").Split('|');
            if (f.Length < 9)
                f = "0|0|0|0|||||".Split('|');
            f[0] = Number(f[0]);
            f[1] = Number(f[1]);
            f[2] = (double.Parse(Number(f[2]), CultureInfo.InvariantCulture) / 10).ToString("0.0", CultureInfo.InvariantCulture);
            f[3] = (double.Parse(Number(f[3]), CultureInfo.InvariantCulture) / 10).ToString("0.0", CultureInfo.InvariantCulture);
            return string.Join("|", f, 0, 9);
        }

        /// <summary>
        /// The panel writes a zero time as an empty field.
        /// </summary>
        static string Number(string field)
        {
            return field.Length == 0 ? "0" : field;
        }
    }
}
