// Stand-in for the insurer's portal: serves it on 127.0.0.1 at the port given (5080 if none) until
// standard input ends or a line is entered.
using Portal;

await using var server = await PortalServer.Start(args.Length > 0 ? int.Parse(args[0]) : 5080);
Console.WriteLine("Portal stand-in at " + server.Address);
await Task.Run(Console.ReadLine);
