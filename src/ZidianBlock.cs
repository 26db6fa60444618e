/*
 * Answers dictionary lookups by character, pinyin, wubi code, bushou, shunma or a multi-character
 * string, using lazily loaded JSON files. Setting filename_item derives the five index filenames.
 * Initialize_Items loads the entries and fills hash_zi, and Initialize_Search loads one index
 * table per call. Query does not load anything itself, so the caller must load hash_zi and
 * whichever tables it needs first. Until then, lookups find nothing and Query returns an empty
 * list.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TextMagic
{
  public class ZidianBlock
  {
    private string _filename_item = "";
    /// <summary>
    /// Each index filename is derived by replacing every ".jsonx" in the item filename, so
    /// "dict.jsonx" gives "dict_bu.jsonx", "dict_wb.jsonx" and so on; without ".jsonx" all five
    /// names equal the item name.
    /// </summary>
    public string filename_item
    {
      get { return _filename_item; }
      set 
      { 
        _filename_item = value;
        filename_hash_bu = _filename_item.Replace(".jsonx", "_bu.jsonx");
        filename_hash_wb = _filename_item.Replace(".jsonx", "_wb.jsonx");
        filename_hash_py = _filename_item.Replace(".jsonx", "_py.jsonx");
        filename_hash_sh = _filename_item.Replace(".jsonx", "_sh.jsonx");
        filename_hash_me = _filename_item.Replace(".jsonx", "_me.jsonx");
      }
    }
    /// <summary>
    /// Loads the entry list only once: a non-empty Items means it is already loaded, so repeat
    /// calls do nothing. It throws if the file does not exist.
    /// </summary>
    public void Initialize_Items()
    {
      if (Items.Count > 0) return;
      if (!System.IO.File.Exists(filename_item)) { throw new Exception("NOT FOUND " + filename_item); }
      try { Items = JsonConvert.DeserializeObject<List<ZiInfo>>(DocumentHelper.Load(filename_item)); } catch (Exception ex) { throw ex; }
      // Indexes entries by Zi, and the null check keeps the first entry when two share the same
      // Zi.
      foreach (ZiInfo zi in Items) { if(hash_zi[zi.Zi]==null)hash_zi.Add(zi.Zi,zi); }
    }
    public List<ZiInfo> Items = new List<ZiInfo>();
    public Hashtable hash_zi = new Hashtable();
    /// <summary>
    /// num selects the table (0 bushou, 1 wubi, 2 pinyin, 3 shunma, 4 multiple), and other values
    /// load nothing. A table is read only while it is empty, so calling again is cheap, and a
    /// missing file throws.
    /// </summary>
    public void Initialize_Search(int num)
    {
      try
      {
        if (num == 0 && hash_bu.Count == 0) { if (!System.IO.File.Exists(filename_hash_bu)) { throw new Exception("NOT FOUND " + filename_hash_bu); } hash_bu = JsonConvert.DeserializeObject<Hashtable>(DocumentHelper.Load(filename_hash_bu)); }
        if (num == 1 && hash_wb.Count == 0) { if (!System.IO.File.Exists(filename_hash_wb)) { throw new Exception("NOT FOUND " + filename_hash_wb); } hash_wb = JsonConvert.DeserializeObject<Hashtable>(DocumentHelper.Load(filename_hash_wb)); }
        if (num == 2 && hash_py.Count == 0) { if (!System.IO.File.Exists(filename_hash_py)) { throw new Exception("NOT FOUND " + filename_hash_py); } hash_py = JsonConvert.DeserializeObject<Hashtable>(DocumentHelper.Load(filename_hash_py)); }
        if (num == 3 && hash_sh.Count == 0) { if (!System.IO.File.Exists(filename_hash_sh)) { throw new Exception("NOT FOUND " + filename_hash_sh); } hash_sh = JsonConvert.DeserializeObject<Hashtable>(DocumentHelper.Load(filename_hash_sh)); }
        if (num == 4 && hash_me.Count == 0) { if (!System.IO.File.Exists(filename_hash_me)) { throw new Exception("NOT FOUND " + filename_hash_me); } hash_me = JsonConvert.DeserializeObject<Hashtable>(DocumentHelper.Load(filename_hash_me)); }
      }
      catch (Exception ex) { throw ex; }
    }
    // Table of bushou for fast search
    public string filename_hash_bu = "";
    public Hashtable hash_bu = new Hashtable();
    // Table of wubi for fast search
    public string filename_hash_wb = "";
    public Hashtable hash_wb = new Hashtable();
    // Table of pinyin for fast search
    public string filename_hash_py = "";
    public Hashtable hash_py = new Hashtable();
    // Table of shunma for fast search
    public string filename_hash_sh = "";
    public Hashtable hash_sh = new Hashtable();
    // Table of multiple for fast search
    public string filename_hash_me = "";
    public Hashtable hash_me = new Hashtable();
    /// <summary>
    /// True when the string holds only letters and '@'; an empty string also passes.
    /// </summary>
    private static bool IsWuBi(string v)
    {
      Regex regexObj = new Regex(@"[^a-z@]", RegexOptions.IgnoreCase);
      string newstring = regexObj.Replace(v.ToLower(), "");
      return (newstring.Length == v.Length);
    }
    /// <summary>
    /// True when the string holds only digits and '@'.
    /// </summary>
    private static bool IsNumber(string v)
    {
      string pure_v = Regex.Replace(v, @"[^\d@]", "");
      return (pure_v.Length == v.Length);
    }
    /// <summary>
    /// Picks the lookup by the form of rs, testing in this order: one character, pinyin, wubi
    /// letters, '*' for bushou, '+' for shunma, otherwise the multiple table. The first branch that
    /// matches returns, so later branches never see input an earlier one accepted.
    /// </summary>
    public List<QueryInfo> Query(string rs)
    {
      List<QueryInfo> ret = new List<QueryInfo>();
      List<XChar> xs = StringHelper.WideSplit(rs);
      // Zero or one character is looked up directly in hash_zi by the whole input, and the first
      // result field is 0.
      if (xs.Count <= 1)
      {
        ZiInfo item = (ZiInfo)hash_zi[rs];
        if(item != null)
        {
          ret.Add(new QueryInfo(0, item.Zi, "", ""));
          return ret;
        }
        return ret;
      }
      // Replacing 'v' with 'ü' before the check lets "lv3" be handled as "lü3".
      if (PinyinHelper.IsPinyinTone(rs.ToLower().Replace("v", "ü")))
      {
        string pinyin = rs.ToLower().Replace("v", "ü");
        // With a digit 1 to 4 the key is looked up exactly. Without one, keys pinyin+"1" through
        // pinyin+"4" are tried in order, so results come grouped by that digit. Each table value
        // is a comma-separated list resolved through ZidianHelper.Find.
        if(pinyin.Contains("1")|| pinyin.Contains("2")|| pinyin.Contains("3")|| pinyin.Contains("4"))
        {
          if(hash_py[pinyin] != null)
          {
            string [] arr = ((string)hash_py[pinyin]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in arr)
            {
              ZiInfo item = ZidianHelper.Find(s);
              if(item != null)ret.Add(new QueryInfo(item.BiHua, item.Zi, "", rs.ToLower()));
            }
          }
        }
        else
        {
          for(int j = 1; j <= 4; j++)
          {
            if (hash_py[pinyin + j.ToString()] != null)
            {
              string[] arr = ((string)hash_py[pinyin + j.ToString()]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
              foreach (string s in arr)
              {
                ZiInfo item = ZidianHelper.Find(s);
                if (item != null) ret.Add(new QueryInfo(item.BiHua, item.Zi, "", rs.ToLower()));
              }
            }
          }
        }
        return ret;
      }
      
      // Keys are looked up in upper case. The first result field is what remains of the entry's
      // WuBi once the query is removed, e.g. WuBi "ABCD" queried with "AB" gives 2.
      if (IsWuBi(rs.ToLower()))
      {
        if (hash_wb[rs.ToUpper()] != null)
        {
          string[] arr = ((string)hash_wb[rs.ToUpper()]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
          foreach(string s in arr)
          {
            ZiInfo item = (ZiInfo)hash_zi[s];
            if (item == null) continue;
            ret.Add(new QueryInfo(item.WuBi.Replace(rs.ToUpper(), "").Length, item.Zi, "", ""));
          }
        }
        return ret;
      }

      // The input with its stars removed is mapped by BushouHelper.Find, and each character of the
      // result is a hash_bu key. Hits for every key are appended without removing duplicates.
      if (rs.Contains("*"))
      {
        string bushou_s = rs.Replace("*", "");
        string bushou = BushouHelper.Find(bushou_s);
        List<XChar> bs = StringHelper.WideSplit(bushou);
        foreach (XChar x in bs)
        {
          if (hash_bu[x.Word] != null)
          {
            string[] arr = ((string)hash_bu[x.Word]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in arr)
            {
              ZiInfo item = ZidianHelper.Find(s);
              if(item != null)ret.Add(new QueryInfo(item.BiHua, item.Zi, "", ""));
            }
          }
        }
        return ret;
      }
      // Each character's BiShun keys hash_sh. The first character's comma-separated list seeds the
      // candidates, and every later character blanks any candidate not found as a substring of its
      // own list.
      if (rs.Contains("+") || rs.Contains("＋"))
      {
        rs = rs.Replace("+", "").Replace("＋", "");
        xs = StringHelper.WideSplit(rs);
        if (xs.Count > 0)
        {
          List<ZiInfo> tmplist = new List<ZiInfo>();
          string[] res = new string[] { };
          foreach(XChar x in xs)
          {
            ZiInfo item = ZidianHelper.Find(x.Word);
            if (item == null)
            {
              // When a character or its BiShun is unknown, any candidates gathered so far are
              // blanked and the loop stops, so the query yields nothing.
              for (int i = 0; i < res.Length; i++) { res[i] = ""; }
              break;
            }
            if (hash_sh[item.BiShun] == null)
            {
              for (int i = 0; i < res.Length; i++) { res[i] = ""; }
              break;
            }
            string code = ((string)hash_sh[item.BiShun]);
            if(res.Length == 0) res = code.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            else 
            {
              for (int i = 0; i < res.Length; i++)
              {
                // If we look up shunma without + in betweens
                if (res[i].Length < 1) continue;
                if (false == code.Contains(res[i]))
                {
                  res[i] = "";
                }
              }
            }
          }
          for (int i = 0; i < res.Length; i++)
          {
            if (res[i].Length < 1) continue;
            ZiInfo item = ZidianHelper.Find(res[i]);
            if (item == null) continue;
            // For several characters the candidate is copied, because the check below rewrites
            // BiShun and must leave the entry returned by Find unchanged.
            if (xs.Count > 1)
            {
              ZiInfo newItem = new ZiInfo();
              newItem.Zi = item.Zi;
              newItem.BiHua = item.BiHua;
              newItem.BiShun = item.BiShun;
              tmplist.Add(newItem);
            }
            else
            {
              ret.Add(new QueryInfo(item.BiHua, item.Zi, "", ""));
            }
          }

          // Every input character's BiShun must occur in the candidate's BiShun. Its first
          // occurrence is replaced by a space so the same strokes cannot match twice, e.g. "1234"
          // with parts "12" then "34" becomes " 34" then "  " and passes.
          if (xs.Count > 1)
          {
            foreach(ZiInfo item in tmplist)
            {
              bool is_ok = true;
              foreach(XChar x in xs)
              {
                ZiInfo ziitem = ZidianHelper.Find(x.Word);
                if (ziitem == null)
                {
                  is_ok = false;
                  break;
                }
                if (item.BiShun.Contains(ziitem.BiShun))
                {
                  int pos = item.BiShun.IndexOf(ziitem.BiShun);
                  item.BiShun = item.BiShun.Substring(0, pos) + " " + item.BiShun.Substring(pos+ziitem.BiShun.Length);
                }
                else
                {
                  is_ok = false;
                  break;
                }
              }
              if(is_ok) ret.Add(new QueryInfo(item.BiHua, item.Zi, "", ""));
              
            }
          }
        }
        return ret;
      }
      // Each hash_me value is a comma-separated list of "key:field:position" entries. The first
      // character that has a value seeds the candidates, and later characters keep a candidate
      // only if their list holds the entry shifted by their distance.
      xs = StringHelper.WideSplit(rs);
      if(xs.Count > 0)
      {
        string[] res = new string[] { };
        int idx = -1, first = 0;
        foreach (XChar x in xs)
        {
          idx++;
          // Characters with no table value are skipped, but idx still advances, so the distances
          // of later characters count them.
          if (hash_me[x.Word] == null) continue;
          string code = ((string)hash_me[x.Word]);
          // first records where the candidates were seeded, so a character two places later
          // expects position plus 2.
          if (res.Length == 0) { res = code.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries); first = idx; }
          else
          {
            for (int i = 0; i < res.Length; i++)
            {
              // Entries without ':' are not compared and stay in the candidates.
              if (false == res[i].Contains(":")) continue;
              string[] kv = res[i].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
              // Builds the entry expected for this character: same first two fields, position
              // moved on by its distance from the character that seeded the candidates and
              // padded to six digits, e.g. "A:7:000003" one character later becomes "A:7:000004,".
              string pat = kv[0] + ":" + kv[1] + ":" + string.Format("{0:D6}", int.Parse(kv[2]) + idx - first) + ",";
              if (false == code.Contains(pat))
              {
                res[i] = "";
              }
            }
          }
        }
        for (int i = 0; i < res.Length; i += 1)
        {
          if (res[i].Length < 1) continue;
          string[] kv = res[i].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
          bool is_dup = false;
          // Keeps each character once even when several entries share the same key, and passes rs
          // as the third field.
          foreach(QueryInfo qi in ret)
          {
            if (qi.Zi == kv[0]) { is_dup = true; }
          }
          if (is_dup == false)
          {
            ZiInfo item = ZidianHelper.Find(kv[0]);
            if (item == null) continue;
            ret.Add(new QueryInfo(item.BiHua, item.Zi, rs, ""));
          }
        }
        return ret;
      }
      return ret;
    }

  }
}
