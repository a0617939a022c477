// Stand-in for the toolkit's execution interface IPointCloudOper_CrossSection.
namespace CytaVik.Toolkit.Execution
{
    public interface IPointCloudOper_CrossSection
    {
    }
}
