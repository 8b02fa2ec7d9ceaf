/*
 * Holds the quick access toolbar's identifier and orientation and converts them to and from an XML
 * string. Both static helpers create a fresh QuickAccessToolbarInternalParser for each call, so no
 * parser state carries over between calls. Reading turns a string into a QuickAccessToolbarData,
 * and writing turns the data back into a string.
 */
using System;using System.Collections.Specialized;using System.ComponentModel;using System.Drawing;using System.Drawing.Design;using System.Text;using System.Windows.Media;using Autodesk.AutoCAD.UI.ToolTips;using Microsoft.Win32;using PropertyValueChanged = Autodesk.AutoCAD.Customization.PropertyHelper.PropertyValueChanged;
namespace Autodesk.AutoCAD.Customization{
 public class QuickAccessToolbarData
 {
  private string msId;
  private QuickAccessToolbarOrientation mOrientation;
  public QuickAccessToolbarData()
  {
  }
  public string Id
  {
   get{ return (msId); }
   set{ msId=value; }
  }
  public QuickAccessToolbarOrientation Orientation
  {
   get{ return (mOrientation); }
   set{ mOrientation=value; }
  }
 }
 public static class QuickAccessToolbarUtil
 {
  public static QuickAccessToolbarData ReadQuickAccessToolbarItems(string sXml)
  {
   QuickAccessToolbarInternalParser oQaT=new QuickAccessToolbarInternalParser();
   return(oQaT.Read_QuickAccessToolbarData(sXml));
  }
  public static string WriteQuickAccessToolbarItems(QuickAccessToolbarData data)
  {
   QuickAccessToolbarInternalParser oQaT=new QuickAccessToolbarInternalParser();
   return(oQaT.Write_QuickAccessToolbarItems(data));
  }
 }
}
