/*
 * Wraps one NLog logger, named after this class, behind plain methods: the Is…Enabled queries
 * report whether a level is active, and the six writers pass a message at their level. The
 * constructor stores the logger, or on an exception writes a trace line with its message and
 * rethrows. Every member checks m_Logger for null, returning false or writing nothing in that
 * case. Defining TRACE keeps the Trace.WriteLine call in the constructor compiled in.
 */
#define TRACE
using System;
using NLog;
using System.Runtime.InteropServices;

public class Auto2Helper
{
    public Auto2Helper()
    {
        m_Logger = null;
        try
        {
            m_Logger = LogManager.GetCurrentClassLogger();
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.WriteLine("Auto2Helper: Unable to create logger NLog::LogManager::GetCurrentClassLogger exception<" + ex.Message + ">");
            // Rethrowing makes construction fail, so callers see the error instead of getting an
            // object that silently logs nothing.
            throw;
        }
    }

    /// <summary>
    /// The result is marshalled as one byte, so native callers read a one-byte boolean; the other
    /// Is…Enabled queries are marshalled the same way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsDebugEnabled()
    {
        if (m_Logger != null)
        {
            return m_Logger.IsDebugEnabled;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsErrorEnabled()
    {
        if (m_Logger != null)
        {
            return m_Logger.IsErrorEnabled;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsFatalEnabled()
    {
        if (m_Logger != null)
        {
            return m_Logger.IsFatalEnabled;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsInfoEnabled()
    {
        if (m_Logger != null)
        {
            return m_Logger.IsInfoEnabled;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsTraceEnabled()
    {
        if (m_Logger != null)
        {
            return m_Logger.IsTraceEnabled;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsWarnEnabled()
    {
        if (m_Logger != null)
        {
            return m_Logger.IsWarnEnabled;
        }
        return false;
    }

    public void Debug(string message)
    {
        if (m_Logger != null)
        {
            m_Logger.Debug(message);
        }
    }

    public void Error(string message)
    {
        if (m_Logger != null)
        {
            m_Logger.Error(message);
        }
    }

    public void Fatal(string message)
    {
        if (m_Logger != null)
        {
            m_Logger.Fatal(message);
        }
    }

    public void Info(string message)
    {
        if (m_Logger != null)
        {
            m_Logger.Info(message);
        }
    }

    public void Trace(string message)
    {
        if (m_Logger != null)
        {
            m_Logger.Trace(message);
        }
    }

    public void Warn(string message)
    {
        if (m_Logger != null)
        {
            m_Logger.Warn(message);
        }
    }

    private NLog.Logger m_Logger;
}
