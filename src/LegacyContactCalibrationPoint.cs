/*
 * Implements the contact-calibration-point interfaces as a stand-alone no-op object. Every setter
 * discards its value, getters return 0, null, false or an empty string, Copy throws, and Clone
 * hands back the same instance. The dispose pattern releases nothing here, but derived classes can
 * override Dispose(bool) to add cleanup.
 */
using System;

using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.MathTools;

class LegacyContactCalibrationPoint : IContactCalibrationPoint, IDisposable
{
  /// <summary>
  /// This class never sets, reads or frees either pointer, and Dispose does not touch them.
  /// </summary>
  protected unsafe CPCDbasic_hit* m_PCDMISBasicHitCmd;
  protected unsafe CPCDpart_program* m_pPartProgram;

  #region Destructor/IDisposable
  private void ReleaseManagedResources()
  {
  }
  /// <summary>
  /// Dispose() passes true. There is no finalizer here to pass false, so SuppressFinalize only
  /// matters if a derived class adds one.
  /// </summary>
  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
    {
      ReleaseManagedResources();
    }
  }
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
  #endregion

  #region LegacyContactCalibrationPoint.Properties
  /// <summary>
  /// These setters are write-only and keep nothing, so no value given here can be read back.
  /// </summary>
  public virtual double AngleA { set { } }
  public virtual double AngleB { set { } }
  public virtual Point3 AnalogDeviations { set { } }
  public virtual double RotaryTableAngle { set { } }
  public virtual double ProbeRadius { set { } }
  public virtual Point3 TheoBallCenter { set { } }
  public virtual Point3 MeasBallCenter { set { } }
  /// <summary>
  /// Callers cannot copy from another point; every call ends in this exception.
  /// </summary>
  public virtual void Copy(IContactPoint i_Point)
  {
    throw new Exception("IContactCalibrationPoint Copy method not implemented");
  }
  public virtual Point3 TheoCentroid { set { } }
  public virtual Point3 MeasCentroid { set { } }
  public virtual Point3 TheoVector { set { } }
  public virtual Point3 MeasVector { set { } }
  #endregion

  #region ILegacyContactPoint.Properties
  /// <summary>
  /// Sets are ignored, so Quality and Tag always read 0.
  /// </summary>
  public virtual byte Quality { get { return 0; } set { } }
  public virtual byte Tag { get { return 0; } set { } }
  #endregion

  #region IToolkitData.Properties
  /// <summary>
  /// These getters return null rather than empty collections, so callers must check before
  /// iterating.
  /// </summary>
  public virtual System.Collections.Generic.ICollection<object> Values { get { return null; } }
  public virtual ICommandCreationInfo CreationInfo { get { return null; } }
  public virtual System.Collections.Generic.ICollection<string> Keys { get { return null; } }
  public virtual System.Collections.Generic.ICollection<IToolkitMetaData> ToolkitMetaData { get { return null; } }
  public virtual DataChangeListener Listener { get { return null; } }
  #endregion

  #region IToolkitData.Methods
  /// <summary>
  /// Get always returns null and Contains always returns false, because Set and Add store nothing.
  /// </summary>
  public virtual object Get(string i_Key) { return null; }
  public virtual void Set(string i_Key, object i_Object) { }
  public virtual void Add(object i_Object, IToolkitMetaData i_ToolkitMetaData) { }
  public virtual void Remove(string i_Key) { }
  public virtual void SetMetaData(string i_Key, IToolkitMetaData i_ToolkitMetaData) { }
  public virtual IToolkitMetaData GetMetaData(string i_Key) { return null; }
  public virtual DictionaryAlias GetDictionaryAlias(string i_Key) { return null; }
  public virtual DictionaryAliasDelegate GetDictionaryAliasDelegate(string i_Key) { return null; }
  public virtual bool Contains(string i_Key) { return false; }
  #endregion

  #region IToolkitCloneable.Methods
  /// <summary>
  /// Returns this same object, not a new copy.
  /// </summary>
  public virtual object Clone() { return this; }
  #endregion

  #region IToolkitObject.Properties
  /// <summary>
  /// Description is an empty string, while IconName and ImageName are null.
  /// </summary>
  public virtual string Description { get { return ""; } }
  public virtual string IconName { get { return null; } }
  public virtual string ImageName { get { return null; } }
  #endregion
}
