// Stand-in for the toolkit's base class of a graphics manager: drawing state and the part-program manager.
using System;
using System.Drawing;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.Toolkit.Graphics
{
    public abstract class BaseGraphicsManager : ToolkitManager
    {
        protected Color m_DrawColor;
        protected Color m_SelectedColor;
        protected int m_DisplayType;

        /// <summary>The part-program manager that this graphics manager belongs to.</summary>
        public IPartProgramManager PartProgramManager { get; set; }

        /// <summary>An en_DisplayType value.</summary>
        public int DisplayType
        {
            get { return m_DisplayType; }
            set { m_DisplayType = value; }
        }

        public Color DrawColor
        {
            get { return m_DrawColor; }
            set { m_DrawColor = value; }
        }

        public Color SelectedColor
        {
            get { return m_SelectedColor; }
            set { m_SelectedColor = value; }
        }

        public Int16 ListType { get; set; }

        public abstract void SetDrawParams(DrawParams i_Params);
    }
}
