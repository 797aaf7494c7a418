// Stand-in for the MyDownloader library, written for this project.
namespace MyDownloader.Extension.SpeedLimit
{
    public class SpeedLimitParameters
    {
        // Bytes per second shared by all running downloads.
        public double MaxRate { get; set; }

        public bool Enabled { get; set; }
    }

    public class SpeedLimitExtension
    {
        private readonly SpeedLimitParameters parameters = new SpeedLimitParameters();

        public SpeedLimitParameters Parameters
        {
            get { return this.parameters; }
        }
    }
}
