namespace GALVILIX
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Report of the RT printer search and of a printed RT record, like TALVAVANCallDetail.
    /// </summary>
    public class TALVAVANRTSearch : ReportClass
    {
        public override string ResourceName
        {
            get { return "TALVAVANRTSearch.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "GALVILIX.TALVAVANRTSearch.rpt"; }
            set { }
        }
    }
}
