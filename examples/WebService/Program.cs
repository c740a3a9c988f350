// Example caller of the web service client: WebServiceExample.exe URL OPERATION ARGUMENTS...
// Prints a command's answer, or writes a file operation's bytes to a file named after the requested name.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TorneRel.Libraries.WebService.wsRef;

public static class Program
{
    public static int Main(string[] args)
    {
        Service service = new Service();
        service.SecurityProtocol = "3072|12288";
        service.Url = args[0];
        Console.WriteLine(service.strSecurityProtocalDescription);
        try
        {
            object result = typeof(Service).GetMethod(args[1]).Invoke(service, args.Skip(2).ToArray<object>());
            if (result is byte[] bytes)
            {
                File.WriteAllBytes(Path.GetFileName(args[2]), bytes);
                Console.WriteLine("Wrote " + bytes.Length + " bytes to " + Path.GetFileName(args[2]));
            }
            else
            {
                Console.WriteLine(result);
            }
            return 0;
        }
        catch (TargetInvocationException ex)
        {
            Console.Error.WriteLine(ex.InnerException.Message);
            return 1;
        }
    }
}
