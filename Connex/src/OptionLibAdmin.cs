/*
 * Declares two enumerations whose members take the compiler's default numbering, counting up from
 * zero.
 */
using System.Resources;
using System.Windows.Forms;
using System.Runtime;
using System.Security.Principal;
using System.Media;

using DataLib;
using OptionsLib;
using UtilityLib;
using MacroEventLib;
using KeymapsLib;
using CatRecordLib;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Connex
{
  /// <summary>
  /// eNone is 0, so an unassigned field of this type reads as eNone.
  /// </summary>
  public enum EMMyStatus
  {
    eNone,           // 0
    eUseURL,         // 1
    eUseSpecified    // 2
  }

  /// <summary>
  /// eDisplay is 0, so this is the default for unset values.
  /// </summary>
  public enum EMSaveCreatedRecords
  {
    eDisplay,        // 0
    eOnlineSaveFile, // 1
    eLocalSaveFile   // 2
  }
}
