// A stand-in for the WinFTM measuring software, not WinFTM itself. `feed VALUE...` serves one result
// on WinFTM's export port in the form that ReportWindow reads; `report FOLDER SERIAL FORM CUSTOMER
// SAMPLE WEIGHT MEAN...` appends one report to a WinFTM data folder, as OldWinFtmReader reads it.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Localization;

// Gold first, then the other metals in the order of WinFTM's export columns.
string[] metals = { StringTable.GetString94(), StringTable.GetString96(), StringTable.GetString97(), StringTable.GetString98(), StringTable.GetString99(), StringTable.GetString100(), StringTable.GetString101(), StringTable.GetString103(), StringTable.GetString105(), StringTable.GetString107(), StringTable.GetString109(), StringTable.GetString111(), StringTable.GetString113(), StringTable.GetString115(), StringTable.GetString117(), StringTable.GetString119(), StringTable.GetString121(), StringTable.GetString123(), StringTable.GetString125(), StringTable.GetString127(), StringTable.GetString129(), StringTable.GetString131() };

if (args.Length > 1 && args.Length - 1 <= metals.Length && args[0] == "feed") await Feed(args[1..]);
else if (args.Length > 7 && args[0] == "report")
{
    float[] means = args[7..].Select(m => float.Parse(m, CultureInfo.InvariantCulture)).ToArray();
    WinFtmFiles.AddReport(args[1], args[2], args[3], args[4], args[5], args[6], DateTime.Now.ToOADate());
    WinFtmFiles.AddPack(args[1], args[2], int.Parse(args[3]), means);
    Console.WriteLine($"Report {args[3]} written to {Path.Combine(args[1], WinFtmFiles.ReportFile(args[2]))} with {means.Length} means.");
}
else
{
    Console.Error.WriteLine($"usage: feed VALUE... (1 to {metals.Length} values, gold first)");
    Console.Error.WriteLine("       report FOLDER SERIAL FORM CUSTOMER SAMPLE WEIGHT MEAN... (gold first)");
    return 1;
}
return 0;

// Sends each client a header line and one line of values, then holds the connection open until
// the stand-in stops. Lines end with CR LF.
async Task Feed(string[] values)
{
    var listener = new TcpListener(IPAddress.Loopback, 2500);
    listener.Start();
    Console.WriteLine("Serving one result on 127.0.0.1:2500; Ctrl+C stops.");
    var clients = new List<TcpClient>();
    for (int job = 1; ; job++)
    {
        var client = await listener.AcceptTcpClientAsync();
        clients.Add(client);
        var now = DateTime.Now;
        string header = string.Join('\t', new[] { StringTable.GetString160(), StringTable.GetString162(), StringTable.GetString163(), StringTable.GetString161() }.Concat(metals.Take(values.Length)));
        string line = string.Join('\t', new[] { job.ToString(), now.ToString(StringTable.GetString44()), now.ToString(StringTable.GetString60()), values.Length.ToString() }.Concat(values));
        await client.GetStream().WriteAsync(Encoding.UTF8.GetBytes(header + "\r\n" + line + "\r\n"));
        Console.WriteLine($"Sent result {job} to {client.Client.RemoteEndPoint}.");
    }
}
