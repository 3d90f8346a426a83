/*
 * Carries the settings a boot or firmware download needs: two boot file names, a block size, a
 * delay and a starting block number, each held in a plain field behind a read-write property. The
 * derived firmware class reuses all of these and adds one more file name. Neither class checks a
 * value or opens a file.
 */
namespace BellaNia
{
    public class BRIBERIOBoot2LoaderParam
    {
        public const int DOWNLOAD_FIRMWARE_STARTING_BLOCK_NUMBER = 0;
        public const int DOWNLOAD_BOOT2_STARTING_BLOCK_NUMBER = 0;

        private string Boot1FileStr;
        private string Boot2FileStr;
        private int    nBlockSize;
        private int    nDelayTime;
        private int    nStartBlockNumber;

        public string Boot1FileName
        {
            get { return Boot1FileStr; }
            set { Boot1FileStr = value; }
        }

        public string Boot2FileName
        {
            get { return Boot2FileStr; }
            set { Boot2FileStr = value; }
        }

        public int BlockSize
        {
            get { return nBlockSize; }
            set { nBlockSize = value; }
        }

        public int DelayTime
        {
            get { return nDelayTime; }
            set { nDelayTime = value; }    
        }

        public int StartBlockNumber
        {
            get { return nStartBlockNumber; }
            set { nStartBlockNumber = value; }
        }


       /// <summary>
       /// Without a delay argument the delay is 500. Both constructors set the start block number
       /// to 0, and only its setter changes it afterwards.
       /// </summary>
       public BRIBERIOBoot2LoaderParam(string Boot1File, string Boot2File, int BlockSize)
       {
           Boot1FileStr = Boot1File;
           Boot2FileStr = Boot2File;
           nBlockSize = BlockSize;
           nDelayTime = 500;
           nStartBlockNumber = 0;
       }


       public BRIBERIOBoot2LoaderParam(string Boot1File, string Boot2File, int BlockSize, int nDelay)
       {
           Boot1FileStr = Boot1File;
           Boot2FileStr = Boot2File;
           nBlockSize = BlockSize;
           nDelayTime = nDelay;
           nStartBlockNumber = 0;
       }
    }



    public class BRIBERIOFirmwareLoaderParam : BRIBERIOBoot2LoaderParam
    {
        private string FirmwareFileStr;

        public string FirmwareFileName
        {
            get { return FirmwareFileStr; }
            set { FirmwareFileStr = value; }
        }


        /// <summary>
        /// Leaves both boot file names and the firmware file name null and the block size 0, with
        /// the base class's default delay of 500.
        /// </summary>
        public BRIBERIOFirmwareLoaderParam()
            : base(null, null, 0)
        {
        }

       public BRIBERIOFirmwareLoaderParam(string Filename, int BlockSize)
            : base (Filename, null, BlockSize)
       {
       }

       /// <summary>
       /// Passes null for both boot file names, so only FirmwareFileName holds a file. It is set
       /// after the base constructor has run.
       /// </summary>
       public BRIBERIOFirmwareLoaderParam(string Filename, int BlockSize, int nDelay)
           : base(null, null, BlockSize, nDelay)
       {
           FirmwareFileName = Filename;
       }

    }
}
