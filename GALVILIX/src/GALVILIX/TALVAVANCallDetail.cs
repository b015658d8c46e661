/*
 * Typed Crystal Reports class for the TALVAVANCallDetail report definition. The ResourceName and
 * FullResourceName overrides tell the ReportClass base which embedded .rpt to load. The Section
 * properties index into the loaded ReportDefinition.Sections by position. The overrides' setters
 * discard any assigned value, so the names stay fixed.
 */
namespace GALVILIX
{
    using CrystalDecisions;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    public class TALVAVANCallDetail : ReportClass
    {
        public TALVAVANCallDetail()
        {
        }

        /// <summary>
        /// Each Section property looks up its section on every read by zero-based position:
        /// Section1 is index 0 and Section5 is index 4. Reading all five relies on the loaded
        /// report defining at least five sections.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        public override string ResourceName
        {
            get
            {
                return "TALVAVANCallDetail.rpt";
            }
            set
            {
            }
        }

        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Adds the GALVILIX namespace prefix to the name that ResourceName returns. The two
        /// strings must be changed together if the .rpt file is renamed.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "GALVILIX.TALVAVANCallDetail.rpt";
            }
            set
            {
            }
        }
    }
}
