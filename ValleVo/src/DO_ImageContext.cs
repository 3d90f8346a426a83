namespace ValleVo
{
    using System;


    /// <summary>
    /// Defines the <see cref="DO_ImageContext" />.
    /// </summary>
    public class DO_ImageContext
    {
        #region Fields

        private String FileNameStr;

        private String ImageTypeStr;

        private String ImageTypeValueStr;

        private String DestinatorModuleStr;

        private String ImageLabelStr;

        private Boolean bSentStatus;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the FileName.
        /// </summary>
        public String FileName
        {
            get { return FileNameStr; }
            set { FileNameStr = value; }
        }

        /// <summary>
        /// Gets or sets the ImageType.
        /// </summary>
        public String ImageType
        {
            get { return ImageTypeStr; }
            set { ImageTypeStr = value; }
        }

        /// <summary>
        /// Gets or sets the ImageTypeValue.
        /// </summary>
        public String ImageTypeValue
        {
            get { return ImageTypeValueStr; }
            set { ImageTypeValueStr = value; }
        }

        /// <summary>
        /// Gets or sets the DestinatorModule.
        /// </summary>
        public String DestinatorModule
        {
            get { return DestinatorModuleStr; }
            set { DestinatorModuleStr = value; }
        }

        /// <summary>
        /// Gets or sets the ImageLabel.
        /// </summary>
        public String ImageLabel
        {
            get { return ImageLabelStr; }
            set { ImageLabelStr = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether bSent.
        /// </summary>
        public Boolean bSent
        {
            get { return bSentStatus; }
            set { bSentStatus = value; }
        }

        #endregion Properties

        /// <summary>
        /// The init.
        /// </summary>
        public virtual void init()
        {
            bSent = false;
        }

        /// <summary>
        /// Copies the five string fields from ic. bSent is not copied and keeps the field default,
        /// false. A null ic throws NullReferenceException.
        /// </summary>
        public DO_ImageContext(DO_ImageContext ic)
        {
            FileNameStr = ic.FileName;
            ImageTypeStr = ic.ImageTypeStr;
            ImageTypeValueStr = ic.ImageTypeValue;
            DestinatorModuleStr = ic.DestinatorModule;
            ImageLabelStr = ic.ImageLabel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DO_ImageContext"/> class.
        /// </summary>
        /// <param name="FileName">The FileName<see cref="String"/>.</param>
        /// <param name="ImageType">The ImageType<see cref="String"/>.</param>
        /// <param name="DestinatorModule">The DestinatorModule<see cref="String"/>.</param>
        /// <param name="ImageLabel">The ImageLabel<see cref="String"/>.</param>
        public DO_ImageContext(String FileName, String ImageType,
          String DestinatorModule,
          String ImageLabel)
        {
            // init is virtual and runs before any field is set, so an override in a derived class
            // runs before that class's own constructor body.
            init();
            FileNameStr = FileName;
            ImageTypeStr = ImageType;
            DestinatorModuleStr = DestinatorModule;
            ImageLabelStr = ImageLabel;

            // ImageTypeStrs and ImageTypeValues are parallel arrays: the value at index i belongs
            // to the name at index i. With no match, or a null ImageType, ImageTypeValue stays
            // null.
            for (
              int i = 0, count = DO_DLP_CommandTypes.ImageTypeStrs.Length;
              i < count;
              i++
            )
            {
                // CompareTo is culture-sensitive, not ordinal, and only a result of 0 counts as a
                // match.
                if (
                  DO_DLP_CommandTypes.ImageTypeStrs[i]
                    .CompareTo(ImageTypeStr) == 0
                )
                {
                    ImageTypeValueStr =
                      DO_DLP_CommandTypes.ImageTypeValues[i];
                    // The first match wins, so a name repeated later in ImageTypeStrs is never
                    // reached.
                    return;
                }
            }
        }
    }
}
