using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

public class LoggingTests
{
    /// <summary>
    /// Replaces the process-wide NLog configuration with one rule, from i_MinLevel up to Fatal,
    /// into a memory target. Callers set LogManager.Configuration back to null when they are done.
    /// </summary>
    internal static MemoryTarget ConfigureMemoryTarget(LogLevel i_MinLevel)
    {
        MemoryTarget target = new MemoryTarget { Layout = "${level}|${message}" };
        LoggingConfiguration config = new LoggingConfiguration();
        config.AddRule(i_MinLevel, LogLevel.Fatal, target);
        LogManager.Configuration = config;
        return target;
    }

    [Fact]
    public void Auto2HelperLogsEnabledLevelsOnly()
    {
        MemoryTarget target = ConfigureMemoryTarget(LogLevel.Info);
        try
        {
            Auto2Helper helper = new Auto2Helper();

            Assert.True(helper.IsInfoEnabled());
            Assert.True(helper.IsFatalEnabled());
            Assert.False(helper.IsDebugEnabled());
            Assert.False(helper.IsTraceEnabled());

            helper.Debug("hidden");
            helper.Warn("shown");
            helper.Error("also shown");

            // Debug is below the Info rule, so only the two messages at Info or above reach the
            // target, in call order.
            Assert.Equal(new[] { "Warn|shown", "Error|also shown" }, target.Logs);
        }
        finally
        {
            LogManager.Configuration = null;
        }
    }
}
