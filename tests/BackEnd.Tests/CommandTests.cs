/*
 * Tests how the back end's command classes wrap native commands of a host part program. xUnit
 * makes a new instance for each test. The constructor starts the back end on a fresh part program
 * and keeps its command manager, and Dispose stops the back end and deletes the program
 * afterwards. Native commands are made with Add, which also sets their ID field. The tests then
 * cross between native pointers and toolkit objects with Module1.GetIToolkitCommand and
 * GetCPCDcommand. Values are checked through the wrappers and directly in the native fields.
 */
using System;
using System.Linq;
using CytaVik.LegacyPlugin;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using PCDLRN;
using Xunit;

public unsafe class CommandTests : IDisposable
{
    private readonly CPCDpart_program* m_pPartProgram;
    private readonly PCDMISCommandManager m_CommandManager;

    public CommandTests()
    {
        m_pPartProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(m_pPartProgram, "/tmp", "en-US");
        m_CommandManager = (PCDMISCommandManager)manager.CommandManager;
    }

    public void Dispose()
    {
        // Stop comes before DeletePartProgram, so the back end is released while its part program
        // still exists.
        PCDMISBackEnd.Stop(m_pPartProgram);
        HostProgram.DeletePartProgram(m_pPartProgram);
    }

    /// <summary>
    /// Every native command gets an ID field here, so wrappers always have an ID to read.
    /// </summary>
    private CPCDcommand* Add(HostCommandType i_Type, string i_Id)
    {
        CPCDcommand* pCommand = HostProgram.AddCommand(m_pPartProgram, i_Type);
        Module1.SetCommandField(pCommand, "ID", i_Id);
        return pCommand;
    }

    private static void AssertPoint(double x, double y, double z, Point3 i_Point)
    {
        // The doubles are compared exactly, with no tolerance, so stored values must round-trip
        // unchanged.
        Assert.Equal(new[] { x, y, z }, new[] { i_Point.X, i_Point.Y, i_Point.Z });
    }

    [Fact]
    public void NativeCommandWrapperReadsAndWritesTheNativeData()
    {
        CPCDcommand* pCommand = Add(HostCommandType.Command, "CMD1");
        Module1.SetCommandField(pCommand, "Units", "MM");
        LegacyCommand command = (LegacyCommand)m_CommandManager.GetCommand(pCommand);

        // The native command and its wrapper map to each other both ways, and the same wrapper
        // instance comes back each time.
        Assert.Same(command, Module1.GetIToolkitCommand(pCommand));
        Assert.True(Module1.GetCPCDcommand(m_pPartProgram, command) == pCommand);
        Assert.Equal("MM", command.Get("Units"));
        // Set writes straight into the native field rather than into the wrapper.
        command.Set("Units", "INCH");
        Assert.Equal("INCH", Module1.GetCommandField(pCommand, "Units"));

        // A point is stored as a copy; a field never set reads as the native default of its kind.
        Point3 center = new Point3(1, 2, 3);
        command.Set("TheoCenter", center);
        center.X = 9;
        AssertPoint(1, 2, 3, (Point3)command.Get("TheoCenter"));
        // For example, a point reads as (0, 0, 0), a double as 0.0, a bool as false, and a string
        // as null rather than "".
        AssertPoint(0, 0, 0, (Point3)command.Get("MeasVector"));
        Assert.Equal(0.0, command.Get("TheoDiameter"));
        Assert.Equal(false, command.Get("Inner"));
        Assert.Null(command.Get("Filename"));

        // With a native command Add and Remove do nothing, and only PCDMISType is contained.
        command.Add(7.0, ToolkitFactory.GetInstance().CreateIMetaData("Extra"));
        command.Remove("Units");
        Assert.Null(command.Get("Extra"));
        Assert.Equal("INCH", command.Get("Units"));
        Assert.True(command.Contains("pcdmisType"));
        Assert.False(command.Contains("Units"));
        // A CommandAdapter over the same native command lists the same keys.
        Assert.False(new CommandAdapter(pCommand, command).Contains("Units"));

        Assert.Null(Module1.GetIToolkitCommand(null));
        // A wrapper without a native command maps to a null pointer.
        Assert.True(Module1.GetCPCDcommand(m_pPartProgram, new LegacyCommand(null, null)) == null);
        CPCDpart_program* pOther = HostProgram.NewPartProgram();
        // A command of a part program the back end was not started on has no wrapper.
        Assert.Null(Module1.GetIToolkitCommand(HostProgram.AddCommand(pOther, HostCommandType.Sphere)));
        HostProgram.DeletePartProgram(pOther);
    }

    [Fact]
    public void FlagsAndIdentityComeFromTheNativeCommand()
    {
        CPCDcommand* pSphere = Add(HostCommandType.Sphere, "SPH1");
        CPCDcommand* pProbe = Add(HostCommandType.LoadProbe, "PROBE");
        CPCDcommand* pComment = Add(HostCommandType.Command, "C1");
        CPCDcommand* pDimension = Add(HostCommandType.Dimension, "DIM1");
        LegacySphere sphere = (LegacySphere)Module1.GetIToolkitCommand(pSphere);
        LegacyLoadSensor probe = (LegacyLoadSensor)Module1.GetIToolkitCommand(pProbe);
        LegacyCommand comment = (LegacyCommand)Module1.GetIToolkitCommand(pComment);
        LegacyDimension dimension = (LegacyDimension)Module1.GetIToolkitCommand(pDimension);

        // Each array lists GeneratesMotion, ChangesProbeTip, CanBeUnmarked and
        // CanExecuteOnMultipleArms, in that order.
        Assert.Equal(new[] { true, false, true, false }, new[] { sphere.GeneratesMotion, sphere.ChangesProbeTip, sphere.CanBeUnmarked, sphere.CanExecuteOnMultipleArms });
        Assert.Equal(new[] { false, true, false, false }, new[] { probe.GeneratesMotion, probe.ChangesProbeTip, probe.CanBeUnmarked, probe.CanExecuteOnMultipleArms });
        Assert.Equal(new[] { false, false, true, true }, new[] { comment.GeneratesMotion, comment.ChangesProbeTip, comment.CanBeUnmarked, comment.CanExecuteOnMultipleArms });

        // A dimension is ready once a measured feature is linked.
        Assert.True(sphere.IsReady);
        Assert.False(dimension.IsReady);
        // Index 1 links the first measured feature.
        Assert.True(dimension.ReplaceExternalCommand(1, sphere));
        Assert.True(dimension.IsReady);

        Assert.Equal("SPH1", sphere.ID);
        Assert.Equal("SPH1", sphere.DisplayID);
        // DisplayID falls back to ID until it is set, and setting it leaves ID unchanged.
        sphere.Set("DisplayID", "Sphere 1");
        Assert.Equal("Sphere 1", sphere.DisplayID);
        Assert.Equal(HostCommand.Of(pSphere).InstanceGuid, sphere.InstanceGUID);
        Assert.NotEqual(Guid.Empty, sphere.InstanceGUID);
        Assert.NotEqual(sphere.InstanceGUID, comment.InstanceGUID);
        // CreationGUID is the class's static GUID for a sphere and Guid.Empty for a plain command.
        // InstanceGUID comes from the native command.
        Assert.Equal(LegacySphere.StaticCreationGUID, sphere.CreationGUID);
        Assert.Equal(Guid.Empty, comment.CreationGUID);

        Assert.Equal("", comment.Description);
        comment.Set("Description", "a comment");
        Assert.Equal("a comment", comment.Description);
        Assert.Equal(1u, comment.HelpContext);
        // The value is set as an int and read back as a uint. An unset HelpContext reads as 1.
        comment.Set("HelpContext", 40000);
        Assert.Equal(40000u, comment.HelpContext);

        Assert.False(sphere.HasBeenExecuted || sphere.Executing || sphere.Marked);
        sphere.HasBeenExecuted = true;
        sphere.Executing = true;
        sphere.Marked = true;
        Assert.True(sphere.HasBeenExecuted && sphere.Executing && sphere.Marked);
        sphere.Marked = false;
        Assert.False(sphere.Marked);
        // A probe command cannot be unmarked.
        probe.Marked = false;
        // The probe starts marked, and since its CanBeUnmarked is false, setting Marked to false
        // leaves it true.
        Assert.True(probe.Marked);
    }

    [Fact]
    public void ToolkitMadeCommandMovesItsValuesIntoTheNativeCommand()
    {
        LegacySphere sphere = (LegacySphere)m_CommandManager.CreateCommand(LegacySphere.StaticCreationGUID);
        Assert.Same(m_CommandManager, sphere.CommandManager);
        // A creation GUID that no command class owns gives null.
        Assert.Null(m_CommandManager.CreateCommand(Guid.NewGuid()));

        // ID and added values wait in the temporary dictionary; reading ID creates nothing.
        sphere.Set("ID", "SPH9");
        sphere.Add(12.5, ToolkitFactory.GetInstance().CreateIMetaData("TheoDiameter"));
        Assert.Equal("SPH9", sphere.ID);
        Assert.Equal(Guid.Empty, sphere.InstanceGUID);
        Assert.True(Module1.GetCPCDcommand(m_pPartProgram, sphere) == null);

        // This setter is the first write that needs the native command, so it is made here. The
        // waiting ID and TheoDiameter are moved into it.
        sphere.TheoCenter = new Point3(4, 5, 6);
        CPCDcommand* pSphere = Module1.GetCPCDcommand(m_pPartProgram, sphere);
        Assert.True(pSphere != null);
        Assert.Equal(HostCommandType.Sphere, Module1.GetCommandType(pSphere));
        Assert.Same(sphere, Module1.GetIToolkitCommand(pSphere));
        Assert.Equal("SPH9", Module1.GetCommandField(pSphere, "ID"));
        Assert.Equal(12.5, sphere.TheoDiameter);
        // The native field holds the point as a double[3].
        Assert.Equal(new double[] { 4, 5, 6 }, (double[])Module1.GetCommandField(pSphere, "TheoCenter"));
        Assert.Equal(HostCommand.Of(pSphere).InstanceGuid, sphere.InstanceGUID);

        // A plane writes its flags when it is made, so its native command comes at once.
        LegacyPlane plane = (LegacyPlane)m_CommandManager.CreateCommand(LegacyPlane.StaticCreationGUID);
        CPCDcommand* pPlane = Module1.GetCPCDcommand(m_pPartProgram, plane);
        Assert.Equal(HostCommandType.Plane, Module1.GetCommandType(pPlane));
        Assert.Equal(false, Module1.GetCommandField(pPlane, "IsCircularPlane"));
    }

    [Fact]
    public void FeaturePropertiesRoundTripOverTheirKeys()
    {
        LegacySphere sphere = (LegacySphere)Module1.GetIToolkitCommand(Add(HostCommandType.Sphere, "SPH1"));
        // MeasCenter and MeasCentroid share one key, and so do TheoCentroid and TheoCenter, so
        // each pair reads back the other's value.
        sphere.MeasCenter = new Point3(1, 2, 3);
        sphere.TheoCentroid = new Point3(1.5, 2.5, 3.5);
        sphere.MeasDiameter = 20.02;
        sphere.TheoDiameter = 20;
        sphere.Inner = true;
        sphere.StartAngle2 = 90;
        AssertPoint(1, 2, 3, sphere.MeasCentroid);
        AssertPoint(1.5, 2.5, 3.5, sphere.TheoCenter);
        // EndAngle2 was never set and reads as 0.
        Assert.Equal(new[] { 20.02, 20, 90, 0 }, new[] { sphere.MeasDiameter, sphere.TheoDiameter, sphere.StartAngle2, sphere.EndAngle2 });
        Assert.True(sphere.Inner);

        // Wrapping a native plane resets its flags.
        CPCDcommand* pPlane = Add(HostCommandType.Plane, "PLN1");
        Module1.SetCommandField(pPlane, "IsCircularPlane", true);
        LegacyPlane plane = (LegacyPlane)Module1.GetIToolkitCommand(pPlane);
        // The native flag was set to true before wrapping and reads as false afterwards.
        Assert.False(plane.IsCircularPlane);
        plane.IsCenterSelectionEnabled = true;
        plane.MeasVector = new Point3(0, 0, 1);
        Assert.True(plane.IsCenterSelectionEnabled);
        AssertPoint(0, 0, 1, plane.MeasVector);

        // The cylinder keeps TheoAxisVector under TheoVector.
        LegacyCylinder cylinder = (LegacyCylinder)Module1.GetIToolkitCommand(Add(HostCommandType.Cylinder, "CYL1"));
        cylinder.TheoVector = new Point3(0, 1, 0);
        cylinder.TheoAxisVector = new Point3(1, 0, 0);
        // Both setters write the same key, so the later TheoAxisVector replaces the earlier
        // TheoVector.
        AssertPoint(1, 0, 0, cylinder.TheoAxisVector);
        AssertPoint(1, 0, 0, cylinder.TheoVector);
        cylinder.MeasLength = 40;
        cylinder.Clockwise = true;
        Assert.Equal(40.0, cylinder.MeasLength);
        Assert.True(cylinder.Clockwise);

        CPCDcommand* pLine = Add(HostCommandType.Line, "LIN1");
        Module1.SetCommandField(pLine, "MeasVector", new double[] { 1, 0, 0 });
        Module1.SetCommandField(pLine, "MeasLength", 12.5);
        LegacyLine line = (LegacyLine)Module1.GetIToolkitCommand(pLine);
        line.TheoLineVector = new Point3(0, 0, -1);
        // MeasLineVector reads the native MeasVector field, and TheoLineVector writes TheoVector.
        AssertPoint(1, 0, 0, line.MeasLineVector);
        AssertPoint(0, 0, -1, line.TheoVector);
        Assert.Equal(12.5, line.MeasLength);

        LegacyHighPoint highPoint = (LegacyHighPoint)Module1.GetIToolkitCommand(Add(HostCommandType.HighPoint, "PNT1"));
        highPoint.MeasCentroid = new Point3(7, 8, 9);
        AssertPoint(7, 8, 9, highPoint.MeasCentroid);
        highPoint.TheoCentroid = new Point3(3, 3, 3);
        // A high point's TheoCentroid is stored under the TheoStartPoint key.
        AssertPoint(3, 3, 3, (Point3)highPoint.Get("TheoStartPoint"));
    }

    [Fact]
    public void PointCloudWrapperIsMadeAndDisposed()
    {
        CPCDcommand* pCloud = Add(HostCommandType.PointCloud, "COP1");
        LegacyPointCloud cloud = (LegacyPointCloud)Module1.GetIToolkitCommand(pCloud);
        Assert.IsAssignableFrom<IPointCloud>(cloud);
        Assert.Equal("COP1", cloud.ID);
        cloud.Dispose();

        PCDMISBackEnd.Stop(m_pPartProgram);
        // Stopping the back end drops its wrappers, so the native command no longer maps to one.
        Assert.Null(Module1.GetIToolkitCommand(pCloud));
        // Restarting leaves the back end running for the Stop in the class's Dispose.
        PCDMISBackEnd.Start(m_pPartProgram, "/tmp", "en-US");
    }

    /// <summary>
    /// Checks one dimension class over its native dimension: results, links, data points, the
    /// hidden flag and the listed keys.
    /// </summary>
    private void CheckDimension(CPCDcommand* pDimension, LegacyCommand i_Dimension, Func<int, IToolkitCommand, bool> i_Replace, Func<SerializableList<IPoint>> i_DataPoints, Action<bool> i_SetInternal, Func<double[]> i_Results, CPCDcommand* pNominal, CPCDcommand* pFirst, CPCDcommand* pSecond)
    {
        Module1.SetCommandField(pDimension, "Measured", 10.03);
        Module1.SetCommandField(pDimension, "Nominal", 10.0);
        Module1.SetCommandField(pDimension, "PlusTolerance", 0.02);
        Module1.SetCommandField(pDimension, "MinusTolerance", 0.01);
        i_Dimension.Set("NominalAngle", 45.0);
        double[] results = i_Results();
        // Deviation is 10.03 − 10.0 = 0.03, and OutTolerance is 0.03 − 0.02 = 0.01 beyond the plus
        // tolerance. Rounding to 12 places absorbs float error such as 0.029999999999999361.
        Assert.Equal(new[] { 10.03, 0.03, 0.01, 45 }, results.Select(r => Math.Round(r, 12)));

        Assert.True(i_Replace(0, Module1.GetIToolkitCommand(pNominal)));
        Assert.True(i_Replace(1, Module1.GetIToolkitCommand(pFirst)));
        Assert.True(i_Replace(7, Module1.GetIToolkitCommand(pSecond)));
        Assert.False(i_Replace(2, new LegacyCommand(null, null)));
        Assert.Equal((long)pNominal, HostCommand.Of(pDimension).NominalFeature);
        // MeasuredFeatures has three slots, and link index n fills slot n − 1, so index 1 lands in
        // slot 0.
        Assert.Equal(new[] { (long)pFirst, 0, 0 }, HostCommand.Of(pDimension).MeasuredFeatures);
        // The metadata adds one "FeatureN" key per linked measured feature. Filtering on length 8
        // picks out these keys.
        Assert.Equal(new[] { "Feature1" }, i_Dimension.ToolkitMetaData.Select(m => m.DataType).Where(k => k.Length == 8));
        Assert.True(i_Replace(2, Module1.GetIToolkitCommand(pSecond)));
        // A Feature key reads as the ID of the linked command.
        Assert.Equal("PLN2", i_Dimension.Get("Feature2"));
        Assert.Null(i_Dimension.Get("Feature"));
        Assert.Equal(new[] { "Feature1", "Feature2" }, i_Dimension.ToolkitMetaData.Select(m => m.DataType).Where(k => k.Length == 8));

        // DataPoints gathers the linked features' hits in link order.
        SerializableList<IPoint> points = i_DataPoints();
        // The X values 1 and 4 come from the first sphere's two hits, and 7 comes from the plane's
        // hit.
        Assert.Equal(new[] { 1.0, 4, 7 }, points.Select(p => ((IContactPoint)p).MeasBallCenter.X));
        AssertPoint(4, 5, 6, ((IContactPoint)points[1]).MeasBallCenter);

        i_SetInternal(true);
        Assert.True(HostCommand.Of(pDimension).Hidden);
    }

    [Fact]
    public void DimensionsReadResultsAndLinkTheirFeatures()
    {
        CPCDcommand* pNominal = Add(HostCommandType.Sphere, "SPH0");
        CPCDcommand* pFirst = Add(HostCommandType.Sphere, "SPH1");
        CPCDcommand* pSecond = Add(HostCommandType.Plane, "PLN2");
        HostCommand.Of(pFirst).Hits.Add(new double[] { 1, 2, 3 });
        HostCommand.Of(pFirst).Hits.Add(new double[] { 4, 5, 6 });
        HostCommand.Of(pSecond).Hits.Add(new double[] { 7, 8, 9 });

        CPCDcommand* pDimension = Add(HostCommandType.Dimension, "DIM1");
        LegacyDimension dimension = (LegacyDimension)Module1.GetIToolkitCommand(pDimension);
        // The same checks run on both dimension classes by passing each class's members as
        // delegates. The second run links the same commands again to a new dimension.
        CheckDimension(pDimension, dimension, dimension.ReplaceExternalCommand, () => dimension.DataPoints, dimension.SetInternalCommand,
            () => new[] { dimension.Measured, dimension.Deviation, dimension.OutTolerance, dimension.NominalAngle }, pNominal, pFirst, pSecond);
        CPCDcommand* pFcf = Add(HostCommandType.FcfDimension, "FCF1");
        FcFDimension fcf = (FcFDimension)Module1.GetIToolkitCommand(pFcf);
        CheckDimension(pFcf, fcf, fcf.ReplaceExternalCommand, () => fcf.DataPoints, fcf.SetInternalCommand,
            () => new[] { fcf.Measured, fcf.Deviation, fcf.OutTolerance, fcf.NominalAngle }, pNominal, pFirst, pSecond);

        // A dimension the toolkit made links its features once its native command is made.
        LegacyDimension made = (LegacyDimension)m_CommandManager.CreateCommand(LegacyDimension.StaticCreationGUID);
        FcFDimension madeFcf = (FcFDimension)m_CommandManager.CreateCommand(FcFDimension.StaticCreationGUID);
        // SetInternalCommand makes the native command of a toolkit-made dimension, which the next
        // assertion then finds.
        made.SetInternalCommand(true);
        madeFcf.SetInternalCommand(true);
        Assert.True(HostCommand.Of(Module1.GetCPCDcommand(m_pPartProgram, made)).Hidden && HostCommand.Of(Module1.GetCPCDcommand(m_pPartProgram, madeFcf)).Hidden);
        Assert.True(made.ReplaceExternalCommand(1, Module1.GetIToolkitCommand(pFirst)));
        Assert.True(madeFcf.ReplaceExternalCommand(3, Module1.GetIToolkitCommand(pSecond)));
        Assert.Equal((long)pFirst, HostCommand.Of(Module1.GetCPCDcommand(m_pPartProgram, made)).MeasuredFeatures[0]);
        // Link index 3 fills slot 2, in line with the index n − 1 mapping.
        Assert.Equal((long)pSecond, HostCommand.Of(Module1.GetCPCDcommand(m_pPartProgram, madeFcf)).MeasuredFeatures[2]);
        Assert.Equal(HostCommandType.FcfDimension, Module1.GetCommandType(Module1.GetCPCDcommand(m_pPartProgram, madeFcf)));
        Assert.Null(HostCommand.Find(null));
    }
}
