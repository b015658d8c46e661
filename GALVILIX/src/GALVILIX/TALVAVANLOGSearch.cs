namespace GALVILIX
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Report of the LOG printer search and of a printed LOG record, like TALVAVANCallDetail.
    /// </summary>
    public class TALVAVANLOGSearch : ReportClass
    {
        public override string ResourceName
        {
            get { return "TALVAVANLOGSearch.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "GALVILIX.TALVAVANLOGSearch.rpt"; }
            set { }
        }
    }
}
