// Stand-in for updateSystemDotNet's release filter (updateController.releaseFilter): which kinds of
// release the update check looks for. Program sets them; the stand-in asks for the current release only.
namespace updateSystemDotNet
{
    public class releaseFilterSettings
    {
        public bool checkForFinal;
        public bool checkForBeta;
        public bool checkForAlpha;
    }
}
