/*
 * Exposes a native probe-loading pointer and an alignment as an IScanningSensor whose tips live in
 * a managed list. Component is always null and IsValid always returns true.
 */
using System.Collections.Generic;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Sensors;

internal class PCDMISScanningSensorWrapper : IScanningSensor, global::System.IDisposable
{
	private unsafe CPCDload_probes* m_pLoadProbe;

	private List<ISensorTip> m_TipList;

	private IAlignment m_Alignment;

	public unsafe PCDMISScanningSensorWrapper(CPCDload_probes* i_pLoadProbe, List<ISensorTip> i_TipList, IAlignment i_Alignment)
	{
		m_pLoadProbe = i_pLoadProbe;
		m_Alignment = i_Alignment;
		// Keeps the caller's list itself rather than a copy, so later changes on either side show
		// through Tips.
		m_TipList = i_TipList;
	}

	public unsafe PCDMISScanningSensorWrapper(CPCDload_probes* i_pLoadProbe, IAlignment i_Alignment)
	{
		m_pLoadProbe = i_pLoadProbe;
		m_Alignment = i_Alignment;
		// Starts with no tips, and Tips returns this same list, so callers can add tips through
		// it.
		m_TipList = new List<ISensorTip>();
	}

	private void ReleaseManaged()
	{
	}

	public virtual IList<ISensorTip> Tips => m_TipList;

	public virtual ISensorComponent Component => null;

	public bool IsValid()
	{
		return true;
	}

	public virtual void Initialize()
	{
	}

	/// <summary>
	/// Only the disposing path calls ReleaseManaged, which releases nothing.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			ReleaseManaged();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		global::System.GC.SuppressFinalize(this);
	}
}
