namespace ValleVo
{
    /// <summary>
    /// A stored label (format) file, the memory module it is stored in, the name it is stored
    /// under, and whether it has been sent.
    /// </summary>
    public class DO_StoredFormatContext
    {
        private string FileNameStr;
        private string DestinatorModuleStr;
        private string StoredFormatLabelStr;
        private bool bsent;

        public string FileName
        {
            get { return FileNameStr; }
            set { FileNameStr = value; }
        }

        public string DestinatorModule
        {
            get { return DestinatorModuleStr; }
            set { DestinatorModuleStr = value; }
        }

        public string StoredFormatLabel
        {
            get { return StoredFormatLabelStr; }
            set { StoredFormatLabelStr = value; }
        }

        public bool bSent
        {
            get { return bsent; }
            set { bsent = value; }
        }

        public DO_StoredFormatContext(string FileName, string DestinatorModule, string StoredFormatLabel)
        {
            bSent = false;
            this.FileName = FileName;
            this.DestinatorModule = DestinatorModule;
            this.StoredFormatLabel = StoredFormatLabel;
        }
    }
}
