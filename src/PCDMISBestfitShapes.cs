/*
 * Wraps native best-fit objects for lines, planes, polygons, slots and spheres behind the
 * toolkit's best-fit interfaces. Each wrapper holds a native pointer in m_pBestfit, casts it to
 * its shape's native type, and forwards fitting, outlier and option calls to it. Every forwarded
 * call is skipped while m_pBestfit is null, which is how each constructor leaves it. Result
 * getters read values through gp_helper_point3; only the line maps them back through m_Transform
 * first. Most setters accept a value and discard it.
 */
using static Module1;

internal unsafe partial class PCDMISBestfitLine : PCDMISBestfit, CytaVik.Toolkit.MathTools.IBestfitLine
{
    /// <summary>
    /// Hands the part program to the base class and also stores it here; with m_pBestfit null,
    /// every native call below returns its default until a native fit is attached.
    /// </summary>
    public PCDMISBestfitLine(CPCDpart_program* i_PartProgram) : base(i_PartProgram)
    {
        m_pPartProgram = i_PartProgram;
        m_pBestfit = null;
    }

    /// <summary>
    /// Disposing a line only releases through Release; no other state is cleared here.
    /// </summary>
    private void Destroy()
    {
        Release();
    }

    #region IBestfitLine

public virtual CytaVik.Toolkit.MathTools.Point3 MeasMidPoint
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 midPoint = null;

		// The Meas getters pass 3 as the second helper argument and the Theo getters pass 2;
		// without a transform the helper's point is returned unchanged.
		midPoint = gp_helper_point3(8, 3);

		if(m_Transform != null)
		{
			// Points are mapped back with OFFSET_SCALE, while the direction getters below use
			// OFFSET_SCALE_VECTOR instead.
			midPoint = m_Transform.TransformPointBack(CytaVik.Toolkit.MathTools.Transform.TransformOptions.OFFSET_SCALE,  midPoint);
		}
          
	    return midPoint;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoMidPoint
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 midPoint = null;

		midPoint = gp_helper_point3(8, 2);

		if(m_Transform != null)
		{
			midPoint = m_Transform.TransformPointBack(CytaVik.Toolkit.MathTools.Transform.TransformOptions.OFFSET_SCALE, midPoint);
		}
          
	    return midPoint;
	}
	// The setter discards its value, so a theoretical midpoint can only come from the native
	// feature.
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 MeasLineVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 lineVector = null;

		// The vector getters read the helper with first argument 1, the same pair the plane,
		// polygon and slot use for their vectors.
		lineVector = gp_helper_point3(1, 3);

		if(m_Transform != null)
		{
			lineVector = m_Transform.TransformPointBack( CytaVik.Toolkit.MathTools.Transform.TransformOptions.OFFSET_SCALE_VECTOR, lineVector);
		}
          
	    return lineVector;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoLineVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 lineVector = null;

		lineVector = gp_helper_point3(1, 2);

		if(m_Transform != null)
		{
			lineVector = m_Transform.TransformPointBack(CytaVik.Toolkit.MathTools.Transform.TransformOptions.OFFSET_SCALE_VECTOR, lineVector);
		}
          
	    return lineVector;
	}
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 MeasStartPoint
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 startPoint = null;

		// Start, mid and end points use first arguments 7, 8 and 9 with the same Meas and Theo
		// second arguments.
		startPoint = gp_helper_point3(7, 3);

		if(m_Transform != null)
		{
			startPoint = m_Transform.TransformPointBack(CytaVik.Toolkit.MathTools.Transform.TransformOptions.OFFSET_SCALE,  startPoint);
		}


	    return startPoint;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoStartPoint
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 startPoint = null;

		startPoint = gp_helper_point3(7, 2);

		if(m_Transform != null)
		{
			startPoint = m_Transform.TransformPointBack(CytaVik.Toolkit.MathTools.Transform.TransformOptions.OFFSET_SCALE,  startPoint);
		}

	    return startPoint;
	}
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 MeasEndPoint
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 endPoint = null;

		endPoint = gp_helper_point3(9, 3);

		if(m_Transform != null)
		{
			endPoint = m_Transform.TransformPointBack(CytaVik.Toolkit.MathTools.Transform.TransformOptions.OFFSET_SCALE, endPoint);
		}

	    return endPoint;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoEndPoint
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 endPoint = null;

		endPoint = gp_helper_point3(9, 2);

		if(m_Transform != null)
		{
			endPoint = m_Transform.TransformPointBack(CytaVik.Toolkit.MathTools.Transform.TransformOptions.OFFSET_SCALE, endPoint);
		}

	    return endPoint;
	}
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 SurfaceVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 surfaceVector = null;

		// Uses the single-argument helper form, so there is no separate measured and theoretical
		// surface vector.
		surfaceVector = gp_helper_point3(19);

		if(m_Transform != null)
		{
			surfaceVector = m_Transform.TransformPointBack(CytaVik.Toolkit.MathTools.Transform.TransformOptions.OFFSET_SCALE_VECTOR, surfaceVector);
		}

	    return surfaceVector;
	}
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 EdgeVector
{
	get
	{
	    // No native read: every call returns a new zero vector, whatever the fit holds.
	    return new CytaVik.Toolkit.MathTools.Point3(0.0, 0.0, 0.0);
	}
}

public virtual double TheoLength
{
	// Write-only and discards the length, so it never reaches the native fit.
	set
	{
	}
}

public virtual int NumOutliersRemoved
{
	get
	{
		int numOutliers = 0;
	
		// Returns 0 without a native fit, so that case looks the same as a fit that removed no
		// outliers.
		if(m_pBestfit != null)
		{
			numOutliers = CPCDbest_fit_line_dot_Get_Num_Outliers_Removed((CPCDbest_fit_line*)m_pBestfit);
		}

	    return numOutliers;
	}
}

public virtual void SetOutlierRemoval(bool i_bRemoveOutliers, double i_dStdDevMultiple)
{
	if(m_pBestfit != null)
	{
		// The flag goes to the native side as 1 or 0 and the multiple is passed unchanged; with no
		// native fit the call does nothing.
		CPCDbest_fit_line_dot_Set_Outlier_Removal((CPCDbest_fit_line*)m_pBestfit, i_bRemoveOutliers ? 1 : 0, i_dStdDevMultiple);
	}
}

public override int DoMath()
{
	// Every DoMath overload funnels into the three-argument form with a 0.0 third argument,
	// so a null centre and vector mean no seed values.
	return DoMath(null, null, 0.0);
}

public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr)
{
	return DoMath(i_dCtr, null, 0.0);
}

public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr, CytaVik.Toolkit.MathTools.Point3 i_dVec)
{
	return DoMath(i_dCtr, i_dVec, 0.0);
}

/// <summary>
/// Fits the line to the measured hits through the native fit, starting from the centre and vector
/// given (either may be null); the cutoff is not used. 0 when there is no native fit.
/// </summary>
public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr, CytaVik.Toolkit.MathTools.Point3 i_dVec, double i_dCutoff)
{
	int nError = 0;

	if(m_pBestfit != null)
	{
		// Both seed buffers are built before the call and released by Delete straight after it, so
		// the native fit must not keep these pointers past the call.
		double* dPt = Point3ToArray(i_dCtr);
		double* dVec = Point3ToArray(i_dVec);
		// The native return code is passed back unchanged; the unused cutoff never reaches the
		// native call.
		nError = CPCDbest_fit_line_dot_DoMath((CPCDbest_fit_line*)m_pBestfit, dPt, dVec);
		Delete(dPt);
		Delete(dVec);
	}
    return nError;
}
#endregion
/// <summary>
/// On the disposing path Destroy runs first and the finally block still calls base.Dispose(true) if
/// it throws; the return keeps the non-disposing path from also running.
/// </summary>
protected override void Dispose(bool __dispose)
{
    if(__dispose)
    {
        try
        {
            Destroy();
        }
        finally
        {
            base.Dispose(true);    
        }
        return;
    }
    try
    {
        // The non-disposing path calls Release directly rather than through Destroy, then lets the
        // base clean up in the finally block.
        Release();
    }
    finally
    {
        base.Dispose(false);
    }
}
}

internal unsafe partial class PCDMISBestfitPlane : PCDMISBestfit, CytaVik.Toolkit.MathTools.IBestfitPlane
{
    /// <summary>
    /// Same setup as the line: the part program is kept and m_pBestfit starts null.
    /// </summary>
    public PCDMISBestfitPlane(CPCDpart_program* i_PartProgram) : base(i_PartProgram)
    {
        m_pPartProgram = i_PartProgram;
        m_pBestfit = null;
    }
    private void Destroy()
    {
        Release();
    }
#region IBestfitPlane

public virtual CytaVik.Toolkit.MathTools.Point3 MeasCentroid
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 centroid = null;

		// Unlike the line, the plane getters return helper values without any mapping through
		// m_Transform.
		centroid = gp_helper_point3(0, 3);

	    return centroid;
	}
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoCentroid
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 centroid = null;

		centroid = gp_helper_point3(0, 2);

	    return centroid;
	}
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 MeasVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 vector = null;

		vector = gp_helper_point3(1, 3);

	    return vector;
	}
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 vector = null;

		vector = gp_helper_point3(1, 2);

	    return vector;
	}
	set
	{
	}
}

public virtual bool IsCircularPlane
{
	get
	{
	    // Always false and the setter discards its value, so circular planes and centre selection
	    // cannot be switched on here.
	    return false;
	}
	set
	{
	}
}

public virtual bool IsCenterSelectionEnabled
{
	get
	{
	    return false;
	}
	set
	{
	}
}

public virtual int NumOutliersRemoved
{
	get
	{
		int nOutliers = 0;

		if(m_pBestfit != null)
		{
			// Returns 0 without a native fit; otherwise the native count is returned as reported.
			nOutliers = CPCDbest_fit_plane_dot_Get_Num_Outliers_Removed((CPCDbest_fit_plane*)m_pBestfit);
		}

		return nOutliers;
	}
}
public virtual void SetOutlierRemoval(bool i_bRemoveOutliers, double i_dStdDevMultiple)
{
	if(m_pBestfit != null)
	{
		// The flag is sent as 1 or 0; nothing happens without a native fit.
		CPCDbest_fit_plane_dot_Set_Outlier_Removal((CPCDbest_fit_plane*)m_pBestfit, i_bRemoveOutliers ? 1 : 0, i_dStdDevMultiple);
	}
}

public override int DoMath()
{
	return DoMath(null, null, 0.0);
}

public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr)
{
	return DoMath(i_dCtr, null, 0.0);
}

public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr, CytaVik.Toolkit.MathTools.Point3 i_dVec)
{
	return DoMath(i_dCtr, i_dVec, 0.0);
}

/// <summary>
/// Fits the plane to the measured hits through the native fit, starting from the centre and vector
/// given (either may be null); the cutoff is not used. 0 when there is no native fit.
/// </summary>
public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr, CytaVik.Toolkit.MathTools.Point3 i_dVec, double i_dCutoff)
{
	int nError = 0;

	if(m_pBestfit != null)
	{
		// The plane's seed buffers follow the same build, call and Delete order as the line.
		double* dPt = Point3ToArray(i_dCtr);
		double* dVec = Point3ToArray(i_dVec);
		nError = CPCDbest_fit_plane_dot_DoMath((CPCDbest_fit_plane*)m_pBestfit, dPt, dVec);
		Delete(dPt);
		Delete(dVec);
	}
    return nError;
}
#endregion
protected override void Dispose(bool __dispose)
{
    if(__dispose)
    {
        try
        {
            Destroy();
        }
        finally
        {
            base.Dispose(true);    
        }
        return;
    }
    try
    {
        Release();
    }
    finally
    {
        base.Dispose(false);
    }
}
}

internal unsafe partial class PCDMISBestfitPolygon : PCDMISBestfit, CytaVik.Toolkit.MathTools.IBestfitPolygon
{
    /// <summary>
    /// Local copy of the side count, read back by NumberOfSides; it starts at 0 and changes only
    /// when a native fit exists.
    /// </summary>
    private int m_nNumSides;
    public PCDMISBestfitPolygon(CPCDpart_program* i_PartProgram) : base(i_PartProgram)
    {
        m_pPartProgram = i_PartProgram;
        m_pBestfit = null;
        m_nNumSides = 0;
    }
#region IBestfitPolygon

public virtual CytaVik.Toolkit.MathTools.Point3 ZeroVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 zeroVector = null;

		// Reads the single-argument helper form with 29; no Meas or Theo variant is offered.
		zeroVector = gp_helper_point3(29);

		return zeroVector;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoCenter
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 theoCenter = null;

		theoCenter = gp_helper_point3(0, 2);

		return theoCenter;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 theoVector = null;

		theoVector = gp_helper_point3(1, 2);

		return theoVector;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 MeasCenter
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 measCenter = null;

		measCenter = gp_helper_point3(0, 3);

	    return measCenter;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 MeasVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 measVector = null;

		measVector = gp_helper_point3(1, 3);

	    return measVector;
	}
}

public virtual int NumberOfSides
{
	get
	{
		return m_nNumSides;
	}
	set
	{
		// Both the stored count and the native call are skipped without a native fit; setting 6
		// then leaves NumberOfSides returning its previous value, 0 on a new object.
		if(m_pBestfit != null)
		{
			m_nNumSides = value;
			CPCDbest_fit_polygon_dot_Set_Num_Sets((CPCDbest_fit_polygon*)m_pBestfit, value);
		}
	}
}

public virtual bool UseVectors
{
	set
	{
		if(m_pBestfit != null)
		{
			// Calls the shared native best-fit entry on the uncast pointer, sending the flag as 1
			// or 0.
			CPCDbest_fit_dot_Use_Vectors(m_pBestfit, value ? 1 : 0);
		}
	}
}

public virtual void PreserveINOUT()
{
	if(m_pBestfit != null)
	{
		// Always passes true; this wrapper offers no way to switch the option back off.
		CPCDbest_fit_polygon_dot_Set_Preserve_INOUT((CPCDbest_fit_polygon*)m_pBestfit, true);
	}
}

/// <summary>
/// For polygons the two-argument overload is the full fit and the shorter overloads forward here
/// with nulls.
/// </summary>
public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr, CytaVik.Toolkit.MathTools.Point3 i_dVec)
{
	int nError = 0 ;

	if(m_pBestfit != null)
	{
		double* dPt = Point3ToArray(i_dCtr); 
		double* dVec = Point3ToArray(i_dVec);
		nError = CPCDbest_fit_polygon_dot_DoMath((CPCDbest_fit_polygon*)m_pBestfit, dPt, dVec);
		// Each buffer is checked for null before Delete and the local is cleared afterwards; the
		// native result has already been taken by then.
		if(dPt != null)
		{
			Delete(dPt);
			dPt = null;
		}
		if(dVec != null)
		{
			Delete(dVec);
			dVec = null;
		}
	}
    return nError;
}

public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr)
{
	return DoMath(i_dCtr, null);
}

public override int DoMath()
{
	return DoMath(null, null);
}

#endregion
/// <summary>
/// When not disposing only base.Dispose(false) runs; no release happens in this class on that path.
/// </summary>
protected override void Dispose(bool __dispose)
{
    if(__dispose)
    {
        try
        {
            Destroy();
        }
        finally
        {
            base.Dispose(true);    
        }
        return;
    }
    base.Dispose(false);
}
}

internal unsafe partial class PCDMISBestfitSlot : PCDMISBestfit, CytaVik.Toolkit.MathTools.IBestfitSlot
{
    public PCDMISBestfitSlot(CPCDpart_program* i_PartProgram) : base(i_PartProgram)
    {
        m_pPartProgram = i_PartProgram;
        m_pBestfit = null;
    }

#region IBestfitSlot

public virtual CytaVik.Toolkit.MathTools.Point3 MeasLengthAxisVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 lengthAxisVector = null;

		// The slot's length-axis vector uses first argument 19 with 3 for measured and 2 for
		// theoretical.
		lengthAxisVector = gp_helper_point3(19, 3);

		return lengthAxisVector;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoLengthAxisVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 lengthAxisVector = null;

		lengthAxisVector = gp_helper_point3(19, 2);

		return lengthAxisVector;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoCenter
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 center = null;

		center = gp_helper_point3(0, 2);

		return center;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 theoVector = null;

		theoVector = gp_helper_point3(1, 2);

		return theoVector;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 MeasCenter
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 measCenter = null;
		measCenter = gp_helper_point3(0, 3);
	    return measCenter;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 MeasVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 measVector = null;

		measVector = gp_helper_point3(1, 3);
	    return measVector;
	}
}

public virtual bool UseVectors
{
	set
	{
		if(m_pBestfit != null)
		{
			// Same shared Use_Vectors call as the polygon, on the uncast native pointer.
			CPCDbest_fit_dot_Use_Vectors(m_pBestfit, value ? 1 : 0);
		}
	}
}

public virtual void PreserveINOUT()
{
	if(m_pBestfit != null)
	{
		// Always passes true to the slot's native preserve option.
		CPCDbest_fit_slot_dot_Set_Preserve_INOUT((CPCDbest_fit_slot*)m_pBestfit, true);
	}
}

public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr, CytaVik.Toolkit.MathTools.Point3 i_dVec)
{
	int nError = 0 ;

	if(m_pBestfit != null)
	{
		double* dPt = Point3ToArray(i_dCtr); 
		double* dVec = Point3ToArray(i_dVec);
		// As with the polygon, the two-argument form is the full fit for slots and the shorter
		// overloads forward to it.
		nError = CPCDbest_fit_slot_dot_DoMath((CPCDbest_fit_slot*)m_pBestfit, dPt, dVec);
		// The buffers are freed only when non-null, after the native result is stored in nError.
		if(dPt != null)
		{
			Delete(dPt);
			dPt = null;
		}
		if(dVec != null)
		{
			Delete(dVec);
			dVec = null;
		}
	}

    return nError;
}

public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr)
{
	return DoMath(i_dCtr, null);
}

public override int DoMath()
{
	return DoMath(null, null);
}
#endregion
/// <summary>
/// The disposing path runs Destroy with base.Dispose(true) guaranteed; the other path calls only
/// the base.
/// </summary>
protected override void Dispose(bool __dispose)
{
    if(__dispose)
    {
        try
        {
            Destroy();
        }
        finally
        {
            base.Dispose(true);    
        }
        return;
    }
    base.Dispose(false);
}
}

internal unsafe partial class PCDMISBestfitSphere : PCDMISBestfit, CytaVik.Toolkit.MathTools.IBestfitSphere
{
    public PCDMISBestfitSphere(CPCDpart_program* i_PartProgram) : base(i_PartProgram)
    {
        m_pPartProgram = i_PartProgram;
        m_pBestfit = null;
    }
#region IBestfitSphere

public virtual CytaVik.Toolkit.MathTools.Point3 MeasCenter
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 measCenter = null;

		// Sphere centres come straight from the helper with no transform, like the plane.
		measCenter = gp_helper_point3(0, 3);

		return measCenter;
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 TheoCenter
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 theoCenter = null;

		theoCenter = gp_helper_point3(0, 2);

		return theoCenter;
	}
	set
	{
	}
}

public virtual double TheoDiameter
{
	// TheoDiameter, Inner and the angle setters all discard their values, so none of them affect
	// the sphere fit.
	set
	{
	}
}

public virtual bool Inner
{
	set
	{
	}
}

public virtual bool Clockwise
{
	get
	{
		// Always false, whatever value was set.
		return false;
	}
	set
	{
	}
}

public virtual double StartAngle
{
	set
	{
	}
}

public virtual double StartAngle2
{
	set
	{
	}
}

public virtual double EndAngle
{
	set
	{
	}
}

public virtual double EndAngle2
{
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 PoleVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 poleVector = null;

		// PoleVector and ZeroAngleVector make the same single-argument call with 1, so both return
		// the same vector.
		poleVector = gp_helper_point3(1);

		return poleVector;
	}
	set
	{
	}
}

public virtual CytaVik.Toolkit.MathTools.Point3 ZeroAngleVector
{
	get
	{
		CytaVik.Toolkit.MathTools.Point3 zeroAngleVector = null;

		zeroAngleVector = gp_helper_point3(1);

		return zeroAngleVector;
	}
	set
	{
	}
}

public virtual void PreserveINOUT()
{
	if(m_pBestfit != null)
	{
		// Always passes true to the sphere's native preserve option; nothing happens without a
		// native fit.
		CPCDbest_fit_sphere_dot_Set_Preserve_INOUT((CPCDbest_fit_sphere*)m_pBestfit, true);
	}
}

/// <summary>
/// Sphere DoMath overloads pass 0.0 as the third argument to the three-argument fit, like the line and plane.
/// </summary>
public override int DoMath()
{
	return DoMath(null, null, 0.0);
}

public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr)
{
	return DoMath(i_dCtr, null, 0.0);
}

public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr, CytaVik.Toolkit.MathTools.Point3 i_dVec)
{
	return DoMath(i_dCtr, i_dVec, 0.0);
}

/// <summary>
/// Fits the sphere to the measured hits through the native fit, starting from the centre and vector
/// given (either may be null); the cutoff is not used. 0 when there is no native fit.
/// </summary>
public override int DoMath(CytaVik.Toolkit.MathTools.Point3 i_dCtr, CytaVik.Toolkit.MathTools.Point3 i_dVec, double i_dCutoff)
{
	int nError = 0;

	if(m_pBestfit != null)
	{
		// The seed buffers follow the same build, call and Delete order as the line and plane.
		double* dPt = Point3ToArray(i_dCtr);
		double* dVec = Point3ToArray(i_dVec);
		nError = CPCDbest_fit_sphere_dot_DoMath((CPCDbest_fit_sphere*)m_pBestfit, dPt, dVec);
		Delete(dPt);
		Delete(dVec);
	}
    return nError;
}
#endregion
/// <summary>
/// As with polygon and slot, the non-disposing path leaves all cleanup to the base class.
/// </summary>
protected override void Dispose(bool __dispose)
{
    if(__dispose)
    {
        try
        {
            Destroy();
        }
        finally
        {
            base.Dispose(true);    
        }
        return;
    }
    base.Dispose(false);
}
}
