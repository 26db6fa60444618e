/*
 * Plain data holders produced by SentenceAnalyzer and read by VerifyHelper.
 */
namespace TextMagic
{
    using System;
    using System.Collections.Generic;
    
    public class SentenceInfo
    {
        /// <summary>
        /// 0 for a Chinese run, 1 for any other run.
        /// </summary>
        public int Type = 0;
        /// <summary>
        /// Inclusive indexes into the character list the text was split into.
        /// </summary>
        public int StartPosition = 0;
        public int EndPosition = 0;
        public string Buffer = "";
        public List<SegmentInfo> segments = new List<SegmentInfo>();
    
        public SentenceInfo(int s, int e, int t, string w)
        {
            StartPosition = s;
            EndPosition = e;
            Type = t;
            Buffer = w;
        }
    }

    public class SegmentInfo
    {
        /// <summary>
        /// 0 bare, 1 dictionary word, 2 dictionary word with 【成】.
        /// </summary>
        public int Type = 0;
        public string Buffer = "";

        public SegmentInfo(int t, string w)
        {
            Type = t;
            Buffer = w;
        }
    }
    
}
