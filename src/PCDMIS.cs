/*
 * Keeps a filter's input points and lazily rebuilds a list of contact-point copies from them, and
 * defines a plain container of point, vector and deviation values. Setting the inputs, changing
 * Active or constructing the filter marks it dirty. The next FilterPoints read then clears the
 * caller-supplied output list and refills it with one factory-made copy per input point.
 * PrepareForDeletion empties and then drops that output list.
 */
#pragma warning disable 108
using System;
using Point3 = CytaVik.Toolkit.MathTools.Point3;
using System.Windows.Forms;
using System.Management;
using System.Security.Principal;
using System.ServiceProcess;
using System.Timers;
using Microsoft.Win32;
using System.Xml.Serialization;
using Notification;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Web.Services;
using System.EnterpriseServices;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Web.Services.Description;
using Microsoft.Win32.SafeHandles;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Features;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices.ComTypes;
using CytaVik.Toolkit.MathTools;
internal class PCDMISFilterObj : IFilter 
    {
        /// <summary>
        /// Assigning a list, even the same reference, marks the filter dirty. Changes made to the
        /// list's contents in place do not, so they reach FilterPoints only after another dirty
        /// trigger.
        /// </summary>
        public virtual SerializableList<IPoint> InputPoints {
            get {
                return m_InputPoints; }
            set {
                m_InputPoints = value;
                m_bIsDirty = true; }
        }
        
        /// <summary>
        /// The input points are copied, not shared. Each one is cast to IContactPoint, so an input
        /// of another type throws InvalidCastException, and its values are copied into a new point
        /// from the toolkit factory. For example, three inputs give a three-item list, which is the
        /// same instance passed to the constructor.
        /// </summary>
        public virtual SerializableList<IPoint> FilterPoints {
            get {
                Int32 length;
                SerializableList<IPoint> result;
                if((m_InputPoints != null)) {
                    length = m_InputPoints.Count; }
                else {
                    length = 0; }
                // The flag is cleared before the rebuild, so only the first read after a change
                // rebuilds. With no input points that read returns null and later reads return the
                // emptied list.
                if(m_bIsDirty) {
                    m_bIsDirty = false;
                    m_FilterPoints.Clear();
                    if((length > 0)) {
                        foreach(IPoint point in m_InputPoints) {
                            IContactPoint oip = ((IContactPoint)(point));
                            IContactPoint iFiltered = ((IContactPoint)(ToolkitFactory.GetInstance().CreateIPoint("Contact")));
                            iFiltered.Copy(oip);
                            m_FilterPoints.Add(iFiltered); }
                        result = m_FilterPoints; }
                    else {
                        result = null; } }
                else {
                    result = m_FilterPoints; }
                return result; }
        }
        
        /// <summary>
        /// Only a real change of value marks the filter dirty; setting the same value again keeps
        /// the cached copies.
        /// </summary>
        public virtual Boolean Active {
            get {
                return m_bIsFilterActive; }
            set {
                if((m_bIsFilterActive != value)) {
                    m_bIsDirty = true; }
                m_bIsFilterActive = value; }
        }
        
        protected PCDMISMathToolsManager m_MathToolsMgr;
        protected SerializableList<IPoint> m_InputPoints;
        protected SerializableList<IPoint> m_FilterPoints;
        protected Boolean m_bIsFilterActive;
        protected Boolean m_bIsDirty;
        
        /// <summary>
        /// The output list is held by reference and filled in place, so the caller's i_FilterPoints
        /// instance sees each rebuild. The filter starts active and dirty, so the first
        /// FilterPoints read builds the copies.
        /// </summary>
        public PCDMISFilterObj(PCDMISMathToolsManager i_MathToolsMgr, SerializableList<IPoint> i_RawPoints, SerializableList<IPoint> i_FilterPoints) {
            m_MathToolsMgr = i_MathToolsMgr;
            m_InputPoints = i_RawPoints;
            m_FilterPoints = i_FilterPoints;
            m_bIsFilterActive = true;
            m_bIsDirty = true; }
        
        /// <summary>
        /// The list is cleared before the reference is dropped, so any other holder of the same
        /// instance is left with an empty list.
        /// </summary>
        public void PrepareForDeletion() {
            m_FilterPoints.Clear();
            m_FilterPoints = null; }
    }

/// <summary>
/// Holds values only as public fields, with no logic. No code here keeps the lists the same length
/// or sets numValidInputs from them.
/// </summary>
internal class OutlierData {
    public Point3 center;
    public Point3 vector;
    public Point3 compRefVector;
    public List<Point3> xyzs;
    public List<Point3> ijks;
    public List<Double> tipRads;
    public List<Boolean> outlierIndices;
    public Double radius;
    public Double maxDev;
    public Double minDev;
    public Double stdDev;
    public Int32 numValidInputs;
}
