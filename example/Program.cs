using System;
using NLog;
using NLog.Config;
using NLog.Targets;
using CytaVik.Toolkit.PartProgram;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Command.CommandData;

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

        // Math tools on a metric part program: 12 hits on a circle r 5 at (1, 2), hit 4 one mm out;
        // a least-squares circle with outlier removal, then a polar uniform filter of width 1.
        partProgram->REC_1.bStandardUnits = 0;
        SerializableList<IPoint> hits = new SerializableList<IPoint>();
        for (int i = 0; i < 12; i++)
            hits.Add(new ContactPoint { MeasBallCenter = new Point3(1 + (i == 4 ? 6 : 5) * Math.Cos(i * Math.PI / 6), 2 + (i == 4 ? 6 : 5) * Math.Sin(i * Math.PI / 6), 0) });
        System.Collections.Generic.List<bool> removed = null; Point3 ctr = null; int valid = 0; double rad = 0, max = 0, min = 0, std = 0;
        manager.MathToolsManager.LeastSquareRemoveCircularOutliers(hits.ConvertAll(p => ((ContactPoint)p).MeasBallCenter), null, null, ref valid, ref removed, ref ctr, ref rad, 2.0, ref max, ref min, ref std);
        Console.WriteLine($"circle fit:       centre ({ctr.X:F3}, {ctr.Y:F3}), diameter {manager.MathToolsManager.ConvertToMM(2 * rad):F3} mm, hits removed {12 - valid}");
        IFilterUniform uniform = manager.MathToolsManager.CreateUniformFilter(null, hits, new SerializableList<IPoint>());
        uniform.PolarFilter = true; uniform.FilterWidth = 1;
        Point3 hit4 = ((IContactPoint)uniform.FilterPoints[4]).MeasBallCenter;
        Console.WriteLine($"uniform filter:   hit 4 at {Math.Sqrt((hit4.X - 1) * (hit4.X - 1) + (hit4.Y - 2) * (hit4.Y - 2)):F3} from the centre (raw 6.000)");

        // The same hits as the part program's measured feature, fitted by the host's native circle fit.
        HostFeature.SetHits(partProgram, hits.ConvertAll(p => new[] { ((ContactPoint)p).MeasBallCenter.X, ((ContactPoint)p).MeasBallCenter.Y, 0.0 }).ToArray());
        IBestfitCircle bestfit = (IBestfitCircle)manager.MathToolsManager.CreateBestfit(FEATTYPE.FEATURE_CIRCLE);
        bestfit.SetOutlierRemoval(true, 2.0);
        Console.WriteLine($"best-fit circle:  status {bestfit.DoMath()}, centre ({bestfit.MeasCentroid.X:F3}, {bestfit.MeasCentroid.Y:F3}), diameter {HostFeature.MeasDiameter(partProgram):F3}, hits removed {bestfit.NumOutliersRemoved}");
        ((IDisposable)bestfit).Dispose();

        // A native sphere of the host's part program, read through the command manager.
        CPCDcommand* sphereCommand = HostProgram.AddCommand(partProgram, HostCommandType.Sphere);
        Module1.SetCommandField(sphereCommand, "ID", "SPH1"); Module1.SetCommandField(sphereCommand, "TheoCenter", new double[] { 10, 20, 5 }); Module1.SetCommandField(sphereCommand, "TheoDiameter", 25.4);
        LegacySphere sphere = (LegacySphere)((PCDMISCommandManager)manager.CommandManager).GetCommand(sphereCommand);
        Console.WriteLine($"feature:          {sphere.ID} theo centre ({sphere.TheoCenter.X}, {sphere.TheoCenter.Y}, {sphere.TheoCenter.Z}), diameter {sphere.TheoDiameter}, generates motion {sphere.GeneratesMotion}");

        Console.WriteLine("has CAD:          " + manager.CADManager.HasCAD());
        Console.WriteLine("units setting:    " + manager.CurrentSettings.Get("PartProgramUnits"));

        // One DCC point: the host's machine touches at the target and the hit comes back.
        ((CytaVik.Toolkit.Execution.IDCCMeasurePoint)manager.ExecutionManager).DCCMeasurePoint(new ContactPoint { MeasBallCenter = new Point3(100, 50, -20), MeasVector = new Point3(0, 0, 1) }, 50,
            p => Console.WriteLine($"dcc point:        hit ({p.MeasBallCenter.X}, {p.MeasBallCenter.Y}, {p.MeasBallCenter.Z}), vector ({p.MeasVector.X}, {p.MeasVector.Y}, {p.MeasVector.Z})"), null);
        HostMachine.Run(partProgram);

        new Auto2Helper().Info("logged through Auto2Helper");

        // The host's native code logs through its Automation2Helper and asks for a culture name.
        Automation2Helper nativeHelper;
        Module1.InitAutomation2Helper(&nativeHelper);
        fixed (char* message = "logged through the native entry")
            Module1.LogInfo(&nativeHelper, message);
        Module1.ReleaseAutomation2Helper(&nativeHelper);
        Console.WriteLine("culture (German): " + Module1.GetCultureName(LanguageType.clrGERMAN));

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }
}
