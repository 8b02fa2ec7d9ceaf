/*
 * Holds the string aliases of a customization element, matched by Util.IsEqualNoCase. The
 * constructors copy from a StringCollection or from another AliasCollection without checking for
 * duplicates. Add skips an alias that already matches, except during parsing. Insert and the
 * two-argument Add skip a match in every case. Remove and Replace find their entry through the
 * same IndexOf lookup.
 */
using System;
using System.Collections.Specialized;
namespace Autodesk.AutoCAD.Customization {
  public class AliasCollection: CustomizationCollection  {
    // Internal constructor - used  for a quick copy for insertcomponent

    internal AliasCollection(CustomizationElement owner) : base(owner) 
    {
    }
    
    // Internal constructor - used to create database object.
    internal AliasCollection(CustomizationElement owner, StringCollection aliases) : base(owner) 
    {
        // A null or empty source leaves the collection empty. Every copied entry goes straight to
        // List.Add, so duplicates in the source are kept.
        if(aliases != null && aliases.Count > 0)
        {
            foreach(String item in aliases)
            {
                List.Add(item);
            }
        }
    }
    internal AliasCollection(CustomizationElement owner, AliasCollection aliases) : base(owner) 
    {
        if(aliases != null && aliases.Count > 0)
        {
            foreach(String item in aliases)
            {
                List.Add(item);
            }
        }
    }
    protected override void OnValidate(object value) 
    {
        base.OnValidate(value);
            if (!(value is System.String)) 
            {
                throw new System.InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
    }
    public void Add(String alias)
    {
        // During parsing an alias is added even if it already matches one. Otherwise a match makes
        // Add return without change.
        if (! CustomizationSection.IsParsing)
        {
            if (Contains(alias))
                return;
        }
        // OnInsert is called with the end position before List.Add stores the alias.
        OnInsert(List.Count, alias);

        List.Add(alias);
    }
    public void Remove(int index)
    {
        List.RemoveAt(index);
    }
    public String this[int index]
    {
      get
      {
        return (String) List[index];
      }
      set
      {
        List[index] = value;
      }
    }
    public void Insert(int index, String alias)
    {
        foreach(string name in List)
        {
            // The check runs even during parsing. Inserting an alias that matches an existing one
            // by Util.IsEqualNoCase is a silent no-op.
            if(Util.IsEqualNoCase(name, alias))
                return;
        }
        List.Insert(index, alias);
    }
    public override int IndexOf(String alias)
    {
        // An empty alias never matches. So Contains is false for it, and as an insertBefore it
        // makes the two-argument Add append.
        if(Util.IsEmpty(alias))
            return -1;

        for (int idx = 0; idx < List.Count; idx++)
        {
            if(Util.IsEqualNoCase(List[idx] as string, alias))
                return idx;
        }
        return -1;
    }
    public bool Contains(String alias)
    {
        if (IndexOf(alias) > -1)
            return true;
        else
            return false;
    }
    public void CopyTo(String[] array, int index)
    {
        List.CopyTo(array, index);
    }
    public void Add(String alias, String insertBefore)
    {
        if(alias == null)
            return;

        if (IndexOf(alias) >= 0)
        {
            return;
        }

        int idx = IndexOf(insertBefore);
        // If insertBefore is null, empty or absent, the alias is appended. Example: [A, B] with
        // Add("C", "B") gives [A, C, B].
        if (idx == -1)
        {
            List.Add(alias);
        }
        else
        {
            List.Insert(idx, alias);
        }
    }
    public void Remove(String alias)
    {
        int idx = IndexOf(alias);
        if (idx > -1)
            List.RemoveAt(idx);
    }
    public void Replace(String newAlias, String oldAlias)
    {
        int idx = IndexOf(oldAlias);
        // An absent oldAlias leaves the list unchanged. newAlias is written without any duplicate
        // check.
        if (idx >= 0)
        {
            List[idx] = newAlias;
        }
    }
  }
}
