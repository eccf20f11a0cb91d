/*
 * Renders one Rambam document to an HTML string with dtSearch's FileConverter, wrapping each hit
 * from the rambamHilite in a span of class hit.
 */
using dtSearch.Engine;
using pelrilor.bll;

namespace pelrilor.rambam.bll
{
    public class genDTrambam
    {
        public genDTrambam() { }
        public string HTMLoutput(rambamHilite rh)
        {
            using (FileConverter fc = new FileConverter())
            {
                fc.AlphabetLocation = bizObject.idxPath + bizObject.RambamIndex;
                fc.IndexRetrievedFrom = fc.AlphabetLocation;
                fc.Hits = rh.Hits;
                fc.InputFile = rh.InputFile;
                fc.InputDocId = rh.Docid;
                fc.BeforeHit = "<span class=\"hit\">";
                fc.AfterHit = "</span>";
                fc.OutputFormat = OutputFormats.itHTML;
                // Caps the converted output string at 2,000,000.
                fc.OutputStringMaxSize = 2000000;
                fc.OutputToString = true;


                // Adds this flag to the converter's existing flags rather than replacing them.
                fc.Flags = fc.Flags | ConvertFlags.dtsoHighlightTableCellCoord;
                fc.Execute();
                return fc.OutputString;
            }
        }
    }
}
