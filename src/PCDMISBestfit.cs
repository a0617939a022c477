/*
 * Wraps a native best-fit object reached through m_pBestfit and forwards math-type, minimum-hit
 * and vector-flip settings to Module1 calls. Each forwarding member reads the pointer once and
 * does nothing, or yields 0, when it is null.
 */
using CytaVik.Toolkit.MathTools;

internal partial class PCDMISBestfit : IBestfit, global::System.IDisposable
{
	protected unsafe CPCDbest_fit* m_pBestfit { get { return GetBestfit(); } set { m_pFit = value; } }

	protected unsafe CPCDpart_program* m_pPartProgram;

	protected ITransform m_Transform;

	public unsafe PCDMISBestfit(CPCDpart_program* i_PartProgram)
	{
		m_pPartProgram = i_PartProgram;
		// Goes through the property setter, which stores into m_pFit; reads come back through
		// GetBestfit().
		m_pBestfit = null;
		m_Transform = null;
	}

	public virtual unsafe MATHTYPE BestFitMathType
	{
		get
		{
			// Stays 0 when there is no native object, so the getter then returns the MATHTYPE
			// whose value is 0.
			int num = 0;
			CPCDbest_fit* ptr = m_pBestfit;
			if (ptr != null)
			{
				num = Module1.GetBestfitMathType(ptr);
			}
			return (MATHTYPE)num;
		}
		set
		{
			CPCDbest_fit* ptr = m_pBestfit;
			if (ptr != null)
			{
				int val = (int)value;
				Module1.SetBestfitMathType(ptr, val);
			}
		}
	}

	/// <summary>
	/// Write-only: with no native object the value is dropped.
	/// </summary>
	public virtual unsafe int MinHitsReqdToCalcStdDev
	{
		set
		{
			CPCDbest_fit* ptr = m_pBestfit;
			if (ptr != null)
			{
				Module1.SetBestfitMinHitsForStdDev(ptr, value);
			}
		}
	}

	public virtual int DoMath()
	{
		return 0;
	}

	public virtual int DoMath(Point3 i_dCtr)
	{
		return 0;
	}

	public virtual int DoMath(Point3 i_dCtr, Point3 i_dVec)
	{
		return 0;
	}

	public virtual int DoMath(Point3 i_dCtr, Point3 i_dVec, double i_dCutoff)
	{
		return 0;
	}

	public virtual unsafe void FlipInitialVector()
	{
		CPCDbest_fit* ptr = m_pBestfit;
		if (ptr != null)
		{
			Module1.FlipBestfitInitialVector(ptr);
		}
	}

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
