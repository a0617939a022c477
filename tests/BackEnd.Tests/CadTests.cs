/*
 * Tests the back end's CAD, graphics, fixture, settings and viewer managers against an in-memory
 * host part program. Each test makes a part program, starts the back end on it to get an
 * IPartProgramManager, and takes one manager from it. It drives that manager and checks the result
 * through host-side views such as GraphicsWindow, EditWindow and ProgramSettings. It then stops
 * the back end and deletes the part program, in that order. One test swaps the static
 * Module1.hToolkitFactory and puts it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using CytaVik.PCDMIS;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Fixturing;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using Xunit;

/// <summary>
/// The class is unsafe because part programs and the DType lists are handled as native pointers.
/// </summary>
public unsafe class CadTests
{
    private static Point3 P(double x, double y, double z)
    {
        return new Point3(x, y, z);
    }

    /// <summary>
    /// Pairs each point with the vector at the same index, so i_Vectors must be at least as long as
    /// i_Points. Both are printed to three decimals with the invariant culture and then sorted
    /// ordinally. Comparisons therefore ignore the order in which the slice returns its cuts, the
    /// current culture, and float noise below 0.0005. For example, sqrt(99) = 9.94987 prints as
    /// "9.950".
    /// </summary>
    private static string[] Rounded(List<Point3> i_Points, List<Point3> i_Vectors)
    {
        return i_Points.Select((p, i) => FormattableString.Invariant($"{p.X:F3} {p.Y:F3} {p.Z:F3} | {i_Vectors[i].X:F3} {i_Vectors[i].Y:F3} {i_Vectors[i].Z:F3}"))
            .OrderBy(s => s, StringComparer.Ordinal).ToArray();
    }

    [Fact]
    public void SliceAllCutsTheCadEntitiesAndHasCadFollowsWhatTheCadHolds()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        BaseCADManager cad = manager.CADManager;
        List<Point3> points = new List<Point3>(), vectors = new List<Point3>();
        List<ICADObject> objects = new List<ICADObject>();

        // With no entity in the part program there is nothing to cut, so the slice reports false
        // as well as HasCAD.
        Assert.False(cad.HasCAD());
        Assert.False(cad.CADSliceAll(P(1, 0, 0), P(1, 0, 0), ref points, ref vectors));
        // HasCAD turns true as soon as the host holds an entity; the manager was started before
        // any entity existed.
        ICADObject circle = HostCad.AddCircle(partProgram, P(0, 0, 0), P(0, 0, 1), 10);
        Assert.True(cad.HasCAD());
        // The normal is passed as (0, 0, 2) but comes back from the slice as the unit (0, 0, 1).
        // The 4 acts as the disc's radius: sqrt(4² − 1²) = 3.873 at x = 1.
        ICADObject plane = HostCad.AddPlane(partProgram, P(0, 0, 5), P(0, 0, 2), 4);
        // The cut on the polyline reports the polyline's own normal (0, 0, 1) as its vector. The
        // second segment runs at x = 3, so the plane x = 1 misses it.
        ICADObject polyline = HostCad.AddPolyline(partProgram, new[] { P(-3, -1, 0), P(3, -1, 0), P(3, -2, 0) }, P(0, 0, 1), false);

        // The plane x = 1 cuts the circle at y = +-sqrt(99) (radial vectors), the disc at
        // y = +-sqrt(15) (its normal) and the polyline's first segment; the second lies beside it.
        Assert.True(cad.CADSliceAll(P(1, 5, 5), P(2, 0, 0), ref points, ref vectors));
        // Only the x of the slice point matters, and the normal (2, 0, 0) is not unit. The
        // circle's vectors are radial: (1, ±sqrt(99), 0) / 10 gives (0.100, ±0.995, 0).
        Assert.Equal(new[]
        {
            "1.000 -1.000 0.000 | 0.000 0.000 1.000",
            "1.000 -3.873 5.000 | 0.000 0.000 1.000",
            "1.000 -9.950 0.000 | 0.100 -0.995 0.000",
            "1.000 3.873 5.000 | 0.000 0.000 1.000",
            "1.000 9.950 0.000 | 0.100 0.995 0.000",
        }, Rounded(points, vectors));
        // The overload that also returns objects is handed null lists and fills them. Its points
        // and vectors match the shorter overload's.
        List<Point3> points2 = null, vectors2 = null;
        Assert.True(cad.CADSliceAll(P(1, 5, 5), P(2, 0, 0), ref points2, ref vectors2, ref objects));
        Assert.Equal(Rounded(points, vectors), Rounded(points2, vectors2));
        // Objects are not sorted. They come per entity in the order the entities were added, with
        // one entry per cut, parallel to the points.
        Assert.Equal(new[] { circle, circle, plane, plane, polyline }, objects);

        // Only the element drawn for the back end's code goes.
        IntPtr backEnds = Module1.DrawGraphElem(partProgram, true), hosts = Module1.DrawGraphElem(partProgram, false);
        cad.RemoveCADGraphElements();
        Assert.Equal(new[] { backEnds }, GraphicsWindow.Of(partProgram).Deleted);
        Assert.Equal(new[] { hosts }, GraphicsWindow.Of(partProgram).Elements.Keys);

        // Stop comes before DeletePartProgram, so the back end is released while its part program
        // still exists. Every test ends in this order.
        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void FindersAnswerWithTheEntityAtThePointAndItsPlane()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        BaseCADManager cad = manager.CADManager;
        Point3 z = P(0, 0, 1), x = P(1, 0, 0);
        // The large plane at z = 0 is the face every finder below reports, except the polygon's
        // finder.
        ICADObject plane = HostCad.AddPlane(partProgram, P(0, 0, 0), z, 100);
        ICADObject circle = HostCad.AddCircle(partProgram, P(10, 0, 0), z, 5);
        ICADObject cylinder = HostCad.AddCylinder(partProgram, P(-20, 0, 0), z, 3, 10);
        ICADObject roundSlot = HostCad.AddRoundSlot(partProgram, P(0, 20, 0), z, x, 20, 6);
        ICADObject squareSlot = HostCad.AddSquareSlot(partProgram, P(0, -20, 0), z, x, 20, 6);
        ICADObject polygon = HostCad.AddPolygon(partProgram, P(30, 0, 50), z, x, 6, 5);
        ICADCircle foundCircle = null;
        ICADCylinder foundCylinder = null;
        ICADRoundSlot foundRoundSlot = null;
        ICADSquareSlot foundSquareSlot = null;
        ICADPolygon foundPolygon = null;
        ICADPlane foundPlane = null;

        // Off: the circle's center, the cylinder's axis, the slots' centers, beside the polygon.
        Assert.False(cad.FindCircle(P(10, 0, 0), z, ref foundCircle, ref foundPlane));
        Assert.False(cad.FindCylinder(P(-20, 0, 5), z, ref foundCylinder, ref foundPlane));
        Assert.False(cad.FindRoundSlot(P(0, 20, 0), z, ref foundRoundSlot, ref foundPlane));
        Assert.False(cad.FindSquareSlot(P(0, -20, 0), z, ref foundSquareSlot, ref foundPlane));
        // The point lies 0.1 beyond the polygon's corner at (35, 0), so it misses the edge.
        Assert.False(cad.FindPolygon(P(35.1, 0, 50), z, ref foundPolygon, ref foundPlane));
        // Every out parameter stays null after a miss. The ?? chain groups from the right, so
        // casting foundPolygon to object gives the innermost pair a common type, and every outer
        // level becomes object in turn.
        Assert.Null(foundCircle ?? foundCylinder ?? foundRoundSlot ?? foundSquareSlot ?? (object)foundPolygon ?? foundPlane);

        // (13, 4) lies sqrt(3² + 4²) = 5 from the center (10, 0), which is exactly on the circle.
        Assert.True(cad.FindCircle(P(13, 4, 0), z, ref foundCircle, ref foundPlane));
        Assert.Same(circle, foundCircle);
        Assert.Same(plane, foundPlane);
        // x = −17 is 3 from the axis at x = −20, and z = 5 is half way up the 10 long cylinder.
        Assert.True(cad.FindCylinder(P(-17, 0, 5), z, ref foundCylinder, ref foundPlane));
        Assert.Same(cylinder, foundCylinder);
        // The point lies on the slot's axis, 10 from its center along x, which is half of the
        // length 20.
        Assert.True(cad.FindRoundSlot(P(10, 20, 0), z, ref foundRoundSlot, ref foundPlane));
        Assert.Same(roundSlot, foundRoundSlot);
        // x = 10 is half the length from the center, and y = −21 is 1 off the axis, inside the
        // half width of 3.
        Assert.True(cad.FindSquareSlot(P(10, -21, 0), z, ref foundSquareSlot, ref foundPlane));
        Assert.Same(squareSlot, foundSquareSlot);
        Assert.Same(plane, foundPlane);
        // Half way between the corners (35, 0) and (32.5, 4.330); no plane face lies at z = 50.
        Assert.True(cad.FindPolygon(P(33.75, 2.165064, 50), z, ref foundPolygon, ref foundPlane));
        Assert.Same(polygon, foundPolygon);
        // foundPlane still held the large plane from the earlier finds. A hit without a matching
        // face resets it to null instead of leaving the old value.
        Assert.Null(foundPlane);

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void CadCallbacksAnswerThroughTheRegisteredManager()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        // The cast is needed to reach CollisionCallback, which the base manager type does not
        // expose.
        PCDMISCADManager cad = (PCDMISCADManager)manager.CADManager;
        HostCad.AddCircle(partProgram, P(0, 0, 0), P(0, 0, 1), 10);
        List<Point3> points = new List<Point3>(), vectors = new List<Point3>();
        List<ICADObject> objects = new List<ICADObject>();

        // With no collision callback set, the filter accepts.
        Assert.True(Module1.CADFilterCallback(7, null, null, null, null, 0, null));
        cad.CollisionCallback = () => false;
        Assert.False(Module1.CADFilterCallback(7, null, null, null, null, 0, null));
        // The object filter and the drop filter still accept while the collision callback refuses.
        Assert.True(Module1.CADObjectFilter(7, null, null, null, null, 0, null));
        Assert.True(Module1.CADObjectDropFilter(7, null, null, null, 0, null));
        // The refusing collision test drops every cut, unless the slice skips it.
        Assert.True(cad.CADSliceAll(P(0, 0, 0), P(1, 0, 0), ref points, ref vectors));
        Assert.Empty(points);
        // The radius 10 circle is cut by x = 0 at (0, ±10, 0), which gives the two points. The
        // same list is reused, and it was empty after the refused slice.
        Assert.True(cad.CADSliceAll(P(0, 0, 0), P(1, 0, 0), ref points, ref vectors, ref objects, true, false, 0));
        Assert.Equal(2, points.Count);

        // With the registration set to zero, the filter callback falls back to accepting, while
        // the object and drop filters refuse. The finally block restores the value, so a failed
        // assertion does not leave later tests unregistered.
        long registered = Module1.hToolkitFactory;
        Module1.hToolkitFactory = 0;
        try
        {
            Assert.True(Module1.CADFilterCallback(7, null, null, null, null, 0, null));
            Assert.False(Module1.CADObjectFilter(7, null, null, null, null, 0, null));
            Assert.False(Module1.CADObjectDropFilter(7, null, null, null, 0, null));
        }
        finally
        {
            Module1.hToolkitFactory = registered;
        }

        // Stopping another part program leaves the callbacks with this one's manager.
        CPCDpart_program* other = HostProgram.NewPartProgram();
        PCDMISBackEnd.Start(other, "/tmp", "en-US");
        PCDMISBackEnd.Stop(other);
        HostProgram.DeletePartProgram(other);
        // The refusing collision callback of this part program's manager is still in force after
        // the other part program stops.
        Assert.False(Module1.CADFilterCallback(7, null, null, null, null, 0, null));
        Assert.True(Module1.CADObjectFilter(7, null, null, null, null, 0, null));

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void GraphicsManagerTakesDrawParamsAndConvertsEachDisplayType()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        PCDMISGraphicsManager graphics = (PCDMISGraphicsManager)manager.GraphicsManager;

        // No graphic element has been drawn yet.
        Assert.Equal(0, graphics.LastGraphicElementId);
        // A ListType above 65535 comes back reduced by 65536: 70000 − 65536 = 4464.
        graphics.SetDrawParams(new DrawParams { DisplayType = (int)en_DisplayType.HIDDEN, Color = Color.Red, SelectedColor = Color.Blue, DrawFatLines = true, ListType = 70000 });
        Assert.Equal((int)en_DisplayType.HIDDEN, graphics.DisplayType);
        Assert.Equal(Color.Red, graphics.DrawColor);
        Assert.Equal(Color.Blue, graphics.SelectedColor);
        Assert.Equal(70000 - 65536, graphics.ListType);

        // One detail per branch: solid, dashed, hidden where the display type counts, else once.
        var table = new Dictionary<en_DrawDetail, en_GraphicType[]>
        {
            { en_DrawDetail.NODE, new[] { en_GraphicType.SMALL_SOLID_NODE, en_GraphicType.NODE_SEGMENT, en_GraphicType.SMALL_SOLID_NODE } },
            { en_DrawDetail.START, new[] { en_GraphicType.BIG_SOLID_ARROW, en_GraphicType.BIG_DASHED_ARROW, en_GraphicType.BIG_HOLLOW_ARROW } },
            { en_DrawDetail.SEGMENT, new[] { en_GraphicType.SMALL_SOLID_SQUARE, en_GraphicType.SQUARE_SEGMENT, en_GraphicType.SMALL_HOLLOW_SQUARE } },
            { en_DrawDetail.STOP, new[] { en_GraphicType.SMALL_SOLID_CORNER, en_GraphicType.SMALL_SOLID_CORNER, en_GraphicType.SMALL_HOLLOW_CORNER } },
            { en_DrawDetail.qtySMARTNODE, new[] { en_GraphicType.qtySMALLCROSS, en_GraphicType.qtySMALLCROSS, en_GraphicType.qtySMALL_HOLLOW_CROSS } },
            { en_DrawDetail.VECTOR, new[] { en_GraphicType.SMALL_SOLID_VECTOR, en_GraphicType.SMALL_SOLID_VECTOR, en_GraphicType.SMALL_HOLLOW_VECTOR } },
            { en_DrawDetail.CIRCLE, new[] { en_GraphicType.SMALL_SOLID_CIRCLE, en_GraphicType.SMALL_SOLID_CIRCLE, en_GraphicType.SMALL_HOLLOW_CIRCLE } },
            { en_DrawDetail.DIAMOND, new[] { en_GraphicType.SMALL_SOLID_DIAMOND, en_GraphicType.SMALL_SOLID_DIAMOND, en_GraphicType.SMALL_HOLLOW_DIAMOND } },
            { en_DrawDetail.DISTANCE_SEGMENT, new[] { en_GraphicType.SMALL_SOLID_LINE, en_GraphicType.DISTANCE_SEGMENT, en_GraphicType.SMALL_SOLID_LINE } },
            { en_DrawDetail.RETRACTION_SEGMENT, new[] { en_GraphicType.MEDIUM_SOLID_LINE, en_GraphicType.DASHED_SEGMENT, en_GraphicType.MEDIUM_SOLID_LINE } },
            { en_DrawDetail.qtyBIGSMARTNODE, new[] { en_GraphicType.qtyBIGCROSS } },
            { en_DrawDetail.CURSOR, new[] { en_GraphicType.CROSSHAIR } },
            { en_DrawDetail.TEXT_GEO, new[] { en_GraphicType.GEO_TEXT } },
            { en_DrawDetail.TEXT_INFO, new[] { en_GraphicType.INFORMATION_TEXT } },
            { en_DrawDetail.TEXT_UNDO_REDO, new[] { en_GraphicType.UNDO_REDO_TEXT } },
            { (en_DrawDetail)99, new[] { en_GraphicType.SMALL_SOLID_LINE } },
        };
        // Eight consecutive details, starting at CLEARANCE_PLANE, map to the graphic type of the
        // same name. Enum.Parse throws if any name is missing, so the loop also checks that the
        // two enums line up.
        foreach (en_DrawDetail plane in Enumerable.Range((int)en_DrawDetail.CLEARANCE_PLANE, 8).Cast<en_DrawDetail>())
            table.Add(plane, new[] { (en_GraphicType)Enum.Parse(typeof(en_GraphicType), plane.ToString()) });
        foreach (KeyValuePair<en_DrawDetail, en_GraphicType[]> row in table)
        {
            // The array index is the display type (0 solid, 1 dashed, 2 hidden). Rows with a
            // single entry are checked only at display type 0. The unknown detail 99 expects
            // SMALL_SOLID_LINE.
            for (int displayType = 0; displayType < row.Value.Length; displayType++)
            {
                graphics.DisplayType = displayType;
                // ConvertDisplayType returns a short, so the expected enum is cast to match.
                Assert.Equal((short)row.Value[displayType], graphics.ConvertDisplayType((int)row.Key));
            }
        }
        // An unknown display type draws solid.
        graphics.DisplayType = 3;
        Assert.Equal((short)en_GraphicType.BIG_SOLID_ARROW, graphics.ConvertDisplayType((int)en_DrawDetail.START));

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void FixtureDataParsesTheSystemAndUserDatFilesOfTheStartPath()
    {
        // A fresh directory under the temp path keeps the .dat files apart from other runs. The
        // finally block deletes it recursively.
        string directory = Path.Combine(Path.GetTempPath(), "cadtests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(directory);
        try
        {
            CPCDpart_program* partProgram = HostProgram.NewPartProgram();
            // The start path passed here is where fixture.dat and userfixture.dat are looked for.
            IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, directory, "en-US");

            // Missing files: the system parse fails, the user parse adds nothing.
            IFixtureData missing = manager.FixtureManager.CurrentFixtureData;
            Assert.False(missing.ParseSystemDatFile());
            missing.ParseUserDatFile();
            // GetNext(−1) asks for the first index; −1 means there is none. The second Dispose
            // checks that disposing twice is tolerated.
            Assert.Equal(-1, missing.GetNext(-1));
            ((IDisposable)missing).Dispose();
            ((IDisposable)missing).Dispose();

            File.WriteAllLines(Path.Combine(directory, "fixture.dat"), new[] { "PLATE 1", "", "CLAMP A" });
            File.WriteAllLines(Path.Combine(directory, "userfixture.dat"), new[] { "MY JIG" });
            IFixtureData data = manager.FixtureManager.CurrentFixtureData;
            // Each read of CurrentFixtureData hands back a new object.
            Assert.NotSame(data, manager.FixtureManager.CurrentFixtureData);
            data.Initialize();
            Assert.True(data.ParseSystemDatFile());
            // The blank middle line is skipped, so the two names get indices 0 and 1, and
            // GetNext(1) reports the end.
            Assert.Equal(new[] { 0, 1, -1 }, new[] { data.GetNext(-1), data.GetNext(0), data.GetNext(1) });
            data.ParseUserDatFile();
            // The user file's entry is appended after the system entries as index 2, not numbered
            // from 0.
            Assert.Equal(new[] { 2, -1 }, new[] { data.GetNext(1), data.GetNext(2) });
            // Initialize empties the list again.
            data.Initialize();
            Assert.Equal(-1, data.GetNext(-1));
            ((IDisposable)data).Dispose();

            PCDMISBackEnd.Stop(partProgram);
            HostProgram.DeletePartProgram(partProgram);
        }
        finally
        {
            Directory.Delete(directory, true);
        }
    }

    [Fact]
    public void CurrentSettingsReadAndWriteThePartProgramsSettings()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        CurrentSettings settings = manager.CurrentSettings;
        // ProgramSettings.Of is the host-side view of the same part program, which the settings
        // object reads and writes.
        ProgramSettings host = ProgramSettings.Of(partProgram);
        host.Workplane = 3; host.ClearancePlane = 2.5; host.ProbeComp = true; host.Tip = "T1A0B0"; host.TraceFields.AddRange(new[] { "OPERATOR", "LOT" });
        // The units are read from this native flag: 1 maps to STANDARD, and 0 maps to METRIC
        // below.
        partProgram->REC_1.bStandardUnits = 1;

        // One key of each kind: int, double, bool, string, enum and array.
        Assert.Equal(51, settings.ToolkitMetaData.Count);
        // Keys differ from the host property names: ProbeComp is read as "ProbeCompensation", and
        // Prehit is written as "PrehitDistance" below.
        Assert.Equal(new object[] { 3, 2.5, true, "T1A0B0", MEASUREMENT_UNITS.STANDARD },
            new[] { settings.Get("Workplane"), settings.Get("ClearancePlane"), settings.Get("ProbeCompensation"), settings.Get("Tip"), settings.Get("PartProgramUnits") });
        Assert.Equal(new[] { "OPERATOR", "LOT" }, settings.Get("CurrentTraceFieldKeys"));

        settings.Set("PrehitDistance", 3.0);
        Assert.Equal(3.0, host.Prehit);
        // The units are read live from the native record each time, so changing the flag changes
        // the next Get.
        partProgram->REC_1.bStandardUnits = 0;
        Assert.Equal(MEASUREMENT_UNITS.METRIC, settings.Get("PartProgramUnits"));
        // A read-only entry leaves the part program as it is; an unknown key reads as nothing.
        settings.Set("ClearancePlane", 9.0);
        Assert.Equal(2.5, host.ClearancePlane);
        Assert.False(settings.Contains("NoSuchSetting"));
        // An unknown key returns null instead of throwing.
        Assert.Null(settings.Get("NoSuchSetting"));

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void CommandViewerWritesToTheEditWindowUntilDisposed()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        IPCDMISCommandViewerHelper viewer = manager.NewCommandViewerHelper();
        EditWindow window = EditWindow.Of(partProgram);

        // Each ending is recorded as the number of lines written so far: two lines before
        // EndCommand give 2, and a third before EndLocalGroup gives 3.
        viewer.NewLine(0);
        viewer.NewLine(0);
        viewer.EndCommand();
        viewer.NewLine(0);
        viewer.EndLocalGroup();
        ((IDisposable)viewer).Dispose();
        // After Dispose these calls write nothing, so each list keeps its single entry.
        viewer.EndCommand();
        viewer.EndLocalGroup();
        Assert.Equal(3, window.Lines.Count);
        Assert.Equal(new[] { 2 }, window.CommandEnds);
        Assert.Equal(new[] { 3 }, window.LocalGroupEnds);

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void SummaryViewerAddsTheGroupToTheCurrentCommandsTypeInfoList()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        SummaryViewerHelper summary = (SummaryViewerHelper)manager.NewSummaryViewerHelper();
        // The library list for command type 4711 gets one entry, D_TYPE 1 with index 0, before the
        // viewer uses it.
        DTypeInfoObjectList* libraryList = Module1.GetObjectInfoList(Module1.GetDTypeInformationLibrary(), 4711);
        Module1.AddDTypeInfo(libraryList, (D_TYPES.D_TYPE)1, 0);
        try
        {
            PCDMISSummaryGroup group = new PCDMISSummaryGroup();
            group.Entries.Add(new PCDMISSummaryEntry { DataType = 7, TypeIndex = 2 });
            group.Entries.Add(new PCDMISSummaryEntry { DataType = 9, TypeIndex = 0 });

            // No current command yet: there is no list to add to.
            summary.AddSummaryGroup(group);
            Assert.True(summary.GetCurrentCmdDTypeInfoList() == null);
            summary.SetCurrentCmdType(4711);
            // The current command's list starts with the library's 1/0 and then takes the group's
            // entries in order.
            summary.AddSummaryGroup(group);
            Assert.Equal(new[] { "1/0", "7/2", "9/0" }, Module1.GetDTypeInfoEntries(summary.GetCurrentCmdDTypeInfoList()).Select(e => e.Key + "/" + e.Value));
            // The library list still holds only its own entry, so the group went into a separate
            // list.
            Assert.Single(Module1.GetDTypeInfoEntries(libraryList));
            summary.Dispose();
            Assert.True(summary.GetCurrentCmdDTypeInfoList() == null);
        }
        finally
        {
            // Clearing in finally removes the entry added before the try from the library, even
            // when an assertion fails.
            Module1.GetDTypeInfoEntries(libraryList).Clear();
        }

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }
}
