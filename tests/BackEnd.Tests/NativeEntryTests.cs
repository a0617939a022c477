/*
 * Exercises the native entry points on Module1: logging helpers, culture lookup, metrology
 * connection probing, calibration helpers, SAP client setup, _bstr_t assignment, event-log writes
 * and renewal-request XML. Most tests create a host part program and start the back end on it.
 * They run their checks, then stop the back end before deleting the program. Module1 calls that
 * look up per-program managers therefore sit between Start and Stop. Tests that change
 * process-wide state (logging configuration, the notification endpoint, an environment variable)
 * reset or restore it in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Serialization;
using clm_win32;
using clm_win32.services.flexnet.EntitlementOrderService;
using clm_win32.services.sap;
using CytaVik.Pcdmis.Notification;
using CytaVik.Pcdmis.Notification.Type;
using CytaVik.Toolkit.Calibration;
using CytaVik.Toolkit.PartProgram;
using NLog;
using NLog.Targets;
using Xunit;

public unsafe class NativeEntryTests
{
    /// <summary>
    /// Result InitSapService returns for rejected input, held as a signed int so it compares
    /// directly with the returned value.
    /// </summary>
    private const int E_INVALIDARG = -2147024809;

    /// <summary>
    /// Pinned and passed as a C string, so it needs the trailing NUL; any non-ASCII character would
    /// be encoded as a question mark.
    /// </summary>
    private static byte[] Ansi(string i_Text)
    {
        return Encoding.ASCII.GetBytes(i_Text + "\0");
    }

    [Fact]
    public void NativeLoggingReachesNLogUntilTheHelperIsReleased()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        // Captures output at Info and above, so the warning passes and the debug message is
        // filtered out.
        MemoryTarget target = LoggingTests.ConfigureMemoryTarget(LogLevel.Info);
        try
        {
            Automation2Helper helper;
            // The helper is a native struct on the stack; after Init, its level checks and log
            // calls forward to NLog.
            Module1.InitAutomation2Helper(&helper);

            Assert.True(Module1.IsWarnLogEnabled(&helper));
            Assert.False(Module1.IsDebugLogEnabled(&helper));
            fixed (char* shown = "from native", hidden = "below the level")
            {
                Module1.LogWarn(&helper, shown);
                Module1.LogDebug(&helper, hidden);
            }

            // Once released, the helper no longer forwards: the later error is dropped and its
            // level reports disabled, so the warning is the only captured entry.
            Module1.ReleaseAutomation2Helper(&helper);
            fixed (char* dropped = "after release")
            {
                Module1.LogError(&helper, dropped);
            }
            Assert.False(Module1.IsErrorLogEnabled(&helper));
            Assert.Equal(new[] { "Warn|from native" }, target.Logs);
        }
        finally
        {
            // Clearing the configuration detaches the memory target so later tests don't write
            // into it.
            LogManager.Configuration = null;
        }

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void CultureNameFollowsTheHostLanguageAndFallsBackToEnglish()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");

        Assert.Equal("de-DE", Module1.GetCultureName(LanguageType.clrGERMAN));
        Assert.Equal("ja-JP", Module1.GetCultureName(LanguageType.clrJAPANESE));
        Assert.Equal("zh-CHT", Module1.GetCultureName(LanguageType.clrCHINESE_TRADITIONAL));
        Assert.Equal("nl-NL", Module1.GetCultureName(LanguageType.clrDUTCH));
        // A value outside the known languages falls back to en-US.
        Assert.Equal("en-US", Module1.GetCultureName((LanguageType)99));

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void MetrologyConnectionIsEstablishedOnlyWhileTheServiceListens()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        IPEndPoint savedEndpoint = NotificationEventManager.ServiceEndpoint;
        CNotificationWrapper wrapper;
        // Port 0 lets the OS pick a free loopback port, which is then read back from
        // LocalEndpoint.
        TcpListener service = new TcpListener(IPAddress.Loopback, 0);
        service.Start();
        try
        {
            // Points the notification manager at the local listener; the saved endpoint is put
            // back in finally so other tests see the original.
            NotificationEventManager.ServiceEndpoint = (IPEndPoint)service.LocalEndpoint;

            Assert.Equal(NotificationConnectionStatusEnum.CONNECTION_ESTABLISHED, Module1.TestMetrologyConnection(&wrapper));
            service.Stop();
            // With the listener stopped, the same probe reports a failed status rather than
            // throwing.
            Assert.Equal(NotificationConnectionStatusEnum.CONNECTION_FAILED, Module1.TestMetrologyConnection(&wrapper));
            // Connection statuses with no mapping come back as UNKNOWN.
            Assert.Equal(NotificationConnectionStatusEnum.UNKNOWN, Module1.MapConnectionStatus((ConnectionStatusEnum)99));
        }
        finally
        {
            // A second Stop is harmless and covers an assert failing before the first one.
            service.Stop();
            NotificationEventManager.ServiceEndpoint = savedEndpoint;
        }
        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void WristCalibrationGoesToTheStartedPartProgramsCalibrationManager()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        // Never passed to Start, so no calibration manager is registered for it.
        CPCDpart_program* unknownPartProgram = HostProgram.NewPartProgram();
        IPartProgramManager manager = PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        CalibrationManager calibration = (CalibrationManager)manager.CalibrationManager;
        CalibrationManagerHelper helper;
        CalibrationManagerHelper unknownHelper;
        Module1.InitCalibrationHelper(&helper, partProgram);
        Module1.InitCalibrationHelper(&unknownHelper, unknownPartProgram);

        Assert.True(Module1.HasCalibrationManager(&helper));
        Assert.False(Module1.IsWristCalibrated(&helper));
        // The flag is set on the manager after the helper was initialised, and the helper still
        // sees it, so the helper reads the manager's current state.
        calibration.WristCalibrated = true;
        Assert.True(Module1.IsWristCalibrated(&helper));
        Module1.DisableWristMapping(&helper);
        Assert.False(calibration.WristMapEnabled);
        Module1.EnableWristMapping(&helper);
        Assert.True(calibration.WristMapEnabled);

        // For the unregistered program, every query reports false and DisableWristMapping does
        // nothing, leaving the started program's mapping enabled.
        Assert.False(Module1.HasCalibrationManager(&unknownHelper));
        Assert.False(Module1.IsWristCalibrated(&unknownHelper));
        Module1.DisableWristMapping(&unknownHelper);
        Assert.True(calibration.WristMapEnabled);

        Module1.ReleaseCalibrationHelper(&helper);
        Module1.ReleaseCalibrationHelper(&unknownHelper);
        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
        HostProgram.DeletePartProgram(unknownPartProgram);
    }

    [Fact]
    public void SapServiceIsConfiguredOnlyFromValidInput()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        ZFNOCLMService client = null;

        fixed (byte* url = Ansi("http://127.0.0.1:9/sap"), credential = Ansi("user:secret"), badCredential = Ansi("usersecret"), proxy = Ansi("http://127.0.0.1:3128"), empty = Ansi(""))
        {
            // Valid input returns 0 and fills in the URL, the timeout, credentials split at the
            // colon, pre-authentication and the proxy address.
            Assert.Equal(0, Module1.InitSapService((sbyte*)url, (sbyte*)credential, 2500, (sbyte*)proxy, ref client));
            Assert.Equal("http://127.0.0.1:9/sap", client.Url);
            Assert.Equal(2500, client.Timeout);
            NetworkCredential networkCredential = (NetworkCredential)client.Credentials;
            Assert.Equal("user", networkCredential.UserName);
            Assert.Equal("secret", networkCredential.Password);
            Assert.True(client.PreAuthenticate);
            Assert.Equal(new Uri("http://127.0.0.1:3128"), ((WebProxy)client.Proxy).Address);

            ZFNOCLMService rejected = null;
            // An empty URL is rejected before any client is created, so the reference stays null.
            Assert.Equal(E_INVALIDARG, Module1.InitSapService((sbyte*)empty, (sbyte*)credential, 2500, null, ref rejected));
            Assert.Null(rejected);
            // A credential without a colon is also rejected, yet a client is still handed back,
            // only without credentials.
            Assert.Equal(E_INVALIDARG, Module1.InitSapService((sbyte*)url, (sbyte*)badCredential, 2500, null, ref rejected));
            Assert.Null(rejected.Credentials);
        }

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void BstrWrapperAssignmentSharesTheNewDataAndReleasesTheOld()
    {
        // Shared data blocks as a _bstr_t holds them, with no text and two holders each.
        byte* oldData = (byte*)Module1.@new(24);
        byte* newData = (byte*)Module1.@new(24);
        *(uint*)(oldData + 16) = 2;
        *(uint*)(newData + 16) = 2;
        long target = (long)oldData;
        long source = (long)newData;

        // Assignment moves the target to the source's block and adds a holder to it (2 to 3). It
        // drops one from the old block (2 to 1), which is not freed because a holder remains.
        Module1.AssignBstrWrapper((_bstr_t*)&target, (_bstr_t*)&source);

        Assert.Equal((long)newData, target);
        Assert.Equal(3u, *(uint*)(newData + 16));
        Assert.Equal(1u, *(uint*)(oldData + 16));
        // Freed directly because neither count reached zero.
        Module1.free(oldData);
        Module1.free(newData);
    }

    [Fact]
    public void EventLogMessagesAreWrittenAndEmptyOnesSkipped()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        string savedType = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
        string folder = Path.Combine(Path.GetTempPath(), "eventlog_" + Guid.NewGuid().ToString("N"));
        // Mono stores event logs as files in this folder; a fresh GUID-named folder keeps entries
        // from earlier runs out of the count.
        Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
        try
        {
            fixed (byte* message = Ansi("licence check failed"), empty = Ansi(""))
            {
                Module1.LogError((sbyte*)message);
                // The empty message and the null pointer produce no entry, so only the error
                // should be found.
                Module1.LogWarning((sbyte*)empty);
                Module1.LogInfo(null);
            }
            EventLogEntry[] entries;
            // The log is resolved from the source name, and its entries are filtered to that
            // source.
            using (EventLog log = new EventLog(EventLog.LogNameFromSourceName(EventLogger.SourceName, ".")))
            {
                entries = log.Entries.Cast<EventLogEntry>().Where(e => e.Source == EventLogger.SourceName).ToArray();
            }
            Assert.Single(entries);
            Assert.Equal("licence check failed", entries[0].Message);
            Assert.Equal(EventLogEntryType.Error, entries[0].EntryType);
        }
        finally
        {
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", savedType);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }

    [Fact]
    public void RenewalRequestRoundTripsThroughXmlInTheServiceNamespace()
    {
        CPCDpart_program* partProgram = HostProgram.NewPartProgram();
        PCDMISBackEnd.Start(partProgram, "/tmp", "en-US");
        // Both the root and its children are expected to land in this namespace.
        const string ns = "urn:com.macrovision:flexnet/operations";
        renewEntitlementDataType request = new renewEntitlementDataType
        {
            parentEntitlementIdentifier = new entitlementIdentifierType { uniqueId = "ENT-1" },
            renewLineItemData = new[]
            {
                new renewLineItemDataType
                {
                    // XmlSerializer writes an optional value such as versionDate or isFull only
                    // when its matching Specified flag is true.
                    parentLineItemIdentifier = new entitlementLineItemIdentifierType { uniqueId = "LI-7" },
                    renewParameters = new renewParametersDataType
                    {
                        activationId = new idType { id = "ACT-7" },
                        numberOfCopies = "3",
                        versionDate = new DateTime(2031, 5, 17),
                        versionDateSpecified = true,
                        orderId = "ORD-42",
                    },
                    isFull = true,
                    isFullSpecified = true,
                },
            },
        };
        // Passing ns makes it the default namespace for every element that doesn't declare its
        // own.
        XmlSerializer serializer = new XmlSerializer(typeof(renewEntitlementDataType), ns);
        StringWriter xml = new StringWriter();
        serializer.Serialize(xml, request);

        System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Parse(xml.ToString());
        Assert.Equal(ns, root.Name.NamespaceName);
        // The first child checks that the namespace carries down below the root.
        Assert.Equal(ns, root.Elements().First().Name.NamespaceName);
        renewEntitlementDataType read = (renewEntitlementDataType)serializer.Deserialize(new StringReader(xml.ToString()));
        Assert.Equal("ENT-1", read.parentEntitlementIdentifier.uniqueId);
        renewLineItemDataType item = Assert.Single(read.renewLineItemData);
        Assert.Equal("LI-7", item.parentLineItemIdentifier.uniqueId);
        Assert.Equal("ACT-7", item.renewParameters.activationId.id);
        Assert.Equal("3", item.renewParameters.numberOfCopies);
        Assert.Equal(new DateTime(2031, 5, 17), item.renewParameters.versionDate);
        Assert.Equal("ORD-42", item.renewParameters.orderId);
        Assert.True(item.isFull);
        // autoDeploy was never set, so its Specified flag stays false after reading back.
        Assert.False(item.autoDeploySpecified);

        PCDMISBackEnd.Stop(partProgram);
        HostProgram.DeletePartProgram(partProgram);
    }
}
