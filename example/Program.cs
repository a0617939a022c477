using System;
using NLog;
using NLog.Config;
using NLog.Targets;
using CytaVik.Toolkit.PartProgram;

// Plays the host's part: makes a native part program, starts the back end on it, runs a few jobs
// and prints what comes back.
internal static unsafe class Program
{
    private static void Main()
    {
        LoggingConfiguration config = new LoggingConfiguration();
        config.AddRule(LogLevel.Info, LogLevel.Fatal, new ConsoleTarget { Layout = "log: ${level} ${message}" });
        LogManager.Configuration = config;

        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        Console.WriteLine("resource manager: " + manager.ResourceManager.GetType().Name);
        Console.WriteLine("control manager:  " + manager.ControlManager.GetType().Name);

        new Auto2Helper().Info("logged through Auto2Helper");

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }
}
