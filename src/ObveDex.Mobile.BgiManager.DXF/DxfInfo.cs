/*
 * Holds the import options and the header, tables and blocks sections, and passes load progress to
 * an optional callback. Each Load method replaces its section with a fresh object and then fills
 * it from the reader, so an earlier load of that section is discarded. The section loaders write
 * ProgressPercentage as they read, and the setter calls the callback only when the value changes.
 */
namespace ObveDex.Mobile.BgiManager.DXF
{
    //--------------------------------------------------------------------------
    // DXF情報
    //--------------------------------------------------------------------------
    internal class DxfInfo
    {
        private ImportProgressDelegate progressCallback_;
        private int progressPercentage_;

        public DxfInfo(bool expandBlocks, bool importText, ImportProgressDelegate progressCallback)
        {
            ExpandBlocks = expandBlocks;
            ImportText   = importText;

            HeaderSection = new DxfSectionHeader();
            TablesSection = new DxfSectionTables();
            BlocksSection = new DxfSectionBlocks   ();

            progressCallback_    = progressCallback;
            // -1 means no progress has been reported yet, so the first value set, even 0, counts
            // as a change and reaches the callback.
            progressPercentage_  = -1;
        }
        public bool ExpandBlocks { get; private set; }
        public bool ImportText { get; private set; }
        public DxfSectionHeader HeaderSection { get; private set; }
        public DxfSectionTables TablesSection { get; private set; }
        public DxfSectionBlocks BlocksSection { get; private set; }

        public int ProgressPercentage
        {
            get
            {
                // Hides the -1 start marker from readers, so they see 0 until a real value is set.
                if (progressPercentage_ >= 0)
                    return progressPercentage_;
                else
                    return 0;
            }
            set
            {
                // Loops that work out the same percentage for many pairs in a row call the
                // callback only once per actual change.
                if (progressPercentage_ != value)
                {
                    progressPercentage_ = value;
                    if (progressCallback_ != null)
                        progressCallback_(progressPercentage_);
                }
            }
        }
        public void LoadHeader(DxfReader dr)
        {
            HeaderSection = new DxfSectionHeader();
            HeaderSection.Load(dr, this);
        }
        public void LoadTables(DxfReader dr)
        {
            TablesSection = new DxfSectionTables();
            TablesSection.Load(dr, this);
        }
        public void LoadBlocks(DxfReader dr)
        {
            BlocksSection = new DxfSectionBlocks();
            BlocksSection.Load(dr, this);
        }
    }
}
