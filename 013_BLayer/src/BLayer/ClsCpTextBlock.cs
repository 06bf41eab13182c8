using System;

namespace BLayer
{
    /// <summary>A text block (textual information of a form's tag) of a client and year.</summary>
    public class ClsCpTextBlock
    {
        public Guid uCompID { get; set; }
        public int nClientId { get; set; }
        public string sFinYear { get; set; }
        public string FormID { get; set; }
        public int uInsertBy { get; set; }
        public int nIsConsolidate { get; set; }
        public string TagName { get; set; }
        public string TagValue { get; set; }
    }
}
