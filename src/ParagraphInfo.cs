/*
 * Holds the sentence runs that make up one paragraph.
 */
namespace TextMagic
{
    using System.Collections.Generic;
    
    public class ParagraphInfo
    {
        public List<SentenceInfo> Sentences = new List<SentenceInfo>(); 
    }
}
