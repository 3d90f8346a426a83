/*
 * Carries the send settings for one image: the source file path, the image type name, the type
 * code derived from that name, the destination module, the label and a sent flag. The
 * four-argument constructor finds the type name in DO_DLP_CommandTypes.ImageTypeStrs and takes the
 * entry at the same index of ImageTypeValues as the code. The copy constructor instead takes the
 * code as already resolved. The sent flag starts false, and the sending code sets it from each
 * send's result.
 */
namespace BellaNia
{
    using ValleVo;
    using System;

    public class BRIBERIOImageContext
    {
        private string FileNameStr;
        private string ImageTypeStr;
        private string ImageTypeValueStr;
        private string DestinatorModuleStr;
        private string ImageLabelStr;
        private bool bSentStatus;

        /// <summary>
        /// Copies all five text values, including the resolved type code, but not the sent flag, so
        /// a copy starts with bSent false.
        /// </summary>
        public BRIBERIOImageContext(BRIBERIOImageContext ic)
        {
            this.FileNameStr = ic.FileName;
            this.ImageTypeStr = ic.ImageTypeStr;
            this.ImageTypeValueStr = ic.ImageTypeValue;
            this.DestinatorModuleStr = ic.DestinatorModule;
            this.ImageLabelStr = ic.ImageLabel;
        }

        public BRIBERIOImageContext(string FileName, string ImageType, string DestinatorModule, string ImageLabel)
        {
            this.init();
            this.FileNameStr = FileName;
            this.ImageTypeStr = ImageType;
            this.DestinatorModuleStr = DestinatorModule;
            this.ImageLabelStr = ImageLabel;
            // The two arrays run in parallel. CompareTo returns 0 only on a match, and the first
            // match wins. With no match, or with a null ImageType, the code stays null.
            for (int i = 0; i < DO_DLP_CommandTypes.ImageTypeStrs.Length; i++)
            {
                if (DO_DLP_CommandTypes.ImageTypeStrs[i].CompareTo(this.ImageTypeStr) == 0)
                {
                    this.ImageTypeValueStr = DO_DLP_CommandTypes.ImageTypeValues[i];
                    break;
                }
            }
        }

        /// <summary>
        /// Clears the sent flag. It is virtual and called from the constructor, so an override runs
        /// before a derived constructor's body.
        /// </summary>
        public virtual void init()
        {
            this.bSent = false;
        }

        public string FileName
        {
            get
            {
                return this.FileNameStr;
            }
            set
            {
                this.FileNameStr = value;
            }
        }

        public string ImageType
        {
            get
            {
                return this.ImageTypeStr;
            }
            set
            {
                this.ImageTypeStr = value;
            }
        }

        /// <summary>
        /// Setting ImageType does not refresh this code, because the lookup runs only in the
        /// four-argument constructor.
        /// </summary>
        public string ImageTypeValue
        {
            get
            {
                return this.ImageTypeValueStr;
            }
            set
            {
                this.ImageTypeValueStr = value;
            }
        }

        public string DestinatorModule
        {
            get
            {
                return this.DestinatorModuleStr;
            }
            set
            {
                this.DestinatorModuleStr = value;
            }
        }

        public string ImageLabel
        {
            get
            {
                return this.ImageLabelStr;
            }
            set
            {
                this.ImageLabelStr = value;
            }
        }

        public bool bSent
        {
            get
            {
                return this.bSentStatus;
            }
            set
            {
                this.bSentStatus = value;
            }
        }
    }
}
