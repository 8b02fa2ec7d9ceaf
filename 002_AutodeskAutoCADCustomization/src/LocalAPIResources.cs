/*
 * Supplies localized strings for the customization API by lazily building a resource manager over
 * the assembly returned from CustomizationSection.TryLoadAcCustomize. The custom manager looks for
 * a satellite assembly for each culture and caches each resource set it builds. When no satellite
 * file exists, it falls back to the standard ResourceManager lookup.
 */
using System;using System.Collections.Generic;using System.Resources;using System.Reflection;using System.Text;using System.Windows.Media;using System.Collections;using System.Windows.Media.Imaging;using System.Drawing;using System.ComponentModel;using Microsoft.Win32;using System.Xml.Serialization;using System.IO;using System.Xml;using System.Collections.ObjectModel;using System.Threading;using System.Globalization;namespace Autodesk.AutoCAD.Customization{
 internal class MyResourceManager : ResourceManager
 {
  /// <summary>
  /// Cache of resource sets keyed by CultureInfo, created on first lookup; a culture is added only
  /// after its satellite assembly has loaded.
  /// </summary>
  Hashtable ResourceSets;
  public MyResourceManager(string baseName, Assembly assembly)
   : base(baseName, assembly)
  {}
  protected override ResourceSet InternalGetResourceSet(CultureInfo culture, bool createIfNotExists, bool tryParents)
  {
   if(ResourceSets == null)
   {
    ResourceSets = new Hashtable();
   }
   ResourceSet retVal = (ResourceSet) ResourceSets[culture];
   if (retVal != null)
    return retVal;
   AssemblyName satelliteAN = new AssemblyName();
   satelliteAN.Name = MainAssembly.GetName().Name + ".resources";
   // Version is left null, so the satellite is requested by name and culture alone.
   satelliteAN.CultureInfo = culture; satelliteAN.Version = null;
   Assembly assembly = null;
   try{ assembly = Assembly.Load(satelliteAN);
   }catch(System.IO.FileNotFoundException) {
    return base.InternalGetResourceSet(culture, createIfNotExists, tryParents);
   }
   retVal = new ResourceSet(assembly.GetManifestResourceStream(this.GetResourceFileName(culture)));
   ResourceSets.Add(culture, retVal);
   return retVal;
  }
 }
 internal class LocalAPIResources
 {
  #region Static methods
  public static string GetString(string name)
  {
   // Until an assembly is found, the key itself is returned as the text, and the load is retried
   // on every later call because rm_ stays null.
   if (rm_ == null)
   {
    Assembly asm = CustomizationSection.TryLoadAcCustomize(false);
    if (asm != null)
     rm_ = new MyResourceManager("Autodesk.AutoCAD.Customization.LocalResources", asm);
    else
     return name;
   }
   return rm_.GetString(name);
  }
  #endregion
  #region Local Data
  static private ResourceManager rm_;
  #endregion
 }
}
