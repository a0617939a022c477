/*
 * Checks that PCDMISBackEnd.Start registers a manager that Module1 finds by program pointer, with
 * resource and control managers and initialised math tools.
 */
using CytaVik.Toolkit.PartProgram;
using Xunit;

public unsafe class StartTests
{
    [Fact]
    public void StartHandsOutManagersAndStopForgetsThem()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");

        Assert.Same(manager, Module1.GetIPartProgramManager(partProgram));
        Assert.IsType<PCDMISResourceManager>(manager.ResourceManager);
        Assert.IsType<PCDMISControlManager>(manager.ControlManager);
        Assert.True(manager.MathToolsManager.Initialized);

        PCDMISBackEnd.Stop(partProgram);
        // After Stop the lookup returns null, though the program itself still exists.
        Assert.Null(Module1.GetIPartProgramManager(partProgram));
        HostProgram.DeletePartProgram(partProgram);
    }
}
