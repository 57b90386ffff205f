/*
 * Static helpers for file paths. They build a relative path from one directory to another path and
 * shorten long paths for display. They join a folder and a file name with a backslash and give
 * fixed names for the USB memory folder and the backup folders. They swap the USB display name and
 * folder name inside a path, and they check whether a USB folder is present and whether a path is
 * neither read-only nor hidden. RelativePathTo and GetCombinePath work only on strings;
 * CheckUSBConnect and CanCreateFile access the file system.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// PathUtility
  /// </summary>
  public class PathUtility
  {
    /// <summary>
    /// パスを分離し連結
    /// </summary>
    /// <param name="fromDirectory">基のパス</param>
    /// <param name="toPath">対象のパス</param>
    /// <returns>連結されたパス</returns>
    public static string RelativePathTo(string fromDirectory, string toPath)
    {
      if (fromDirectory == null)
      {
        throw new ArgumentNullException("fromDirectory");
      }

      if (toPath == null)
      {
        throw new ArgumentNullException("toPath");
      }

      // The roots are only compared when both paths are rooted, and the comparison ignores case.
      if (Path.IsPathRooted(fromDirectory) && Path.IsPathRooted(toPath))
      {
        if (string.Compare(
          Path.GetPathRoot(fromDirectory), Path.GetPathRoot(toPath), true) != 0)
        {
          throw new ArgumentException(
            string.Format(
            "The paths '{0} and '{1}' have different path roots.", fromDirectory, toPath));
        }
      }

      List<string> result = new List<string>();

      // Only Path.DirectorySeparatorChar splits the paths; any other separator character stays
      // inside a segment.
      var fromDirectories = fromDirectory.Split(new char[] { Path.DirectorySeparatorChar });
      var toPaths = toPath.Split(new char[] { Path.DirectorySeparatorChar });

      int minLength = Math.Min(fromDirectories.Length, toPaths.Length);

      int lastCommonRoot = -1;

      // Example with '\\' as separator: from "\\a\\b\\c" to "\\a\\d\\f.txt" splits into ["", a, b,
      // c] and ["", a, d, f.txt]. The paths match up to index 1, so b and c each add "..", then d
      // and f.txt follow, giving "..\\..\\d\\f.txt". Segments are compared without regard to case.
      for (int x = 0; x < minLength; x++)
      {
        if (string.Compare(fromDirectories[x], toPaths[x], true) != 0)
        {
          break;
        }
        lastCommonRoot = x;
      }

      // This only happens when the very first segments differ, for example two relative paths that
      // start with different folder names.
      if (lastCommonRoot == -1)
      {
        throw new ArgumentException(
          string.Format(
          "The paths '{0} and '{1}' do not have a common prefix path.", fromDirectory, toPath));
      }

      for (int x = (lastCommonRoot + 1); x < fromDirectories.Length; x++)
      {
        // Empty segments, such as the one after a trailing separator, do not add "..".
        if (fromDirectories[x].Length > 0)
        {
          result.Add("..");
        }
      }

      // When toPath equals fromDirectory, nothing is added and the result is an empty string.
      for (int x = (lastCommonRoot + 1); x < toPaths.Length; x++)
      {
        result.Add(toPaths[x]);
      }

      string[] strArray = new string[result.Count];
      result.CopyTo(strArray, 0);
      return string.Join(Path.DirectorySeparatorChar.ToString(), strArray);
    }

    /// <summary>
    /// ショートバージョンのパスを返す
    /// </summary>
    /// <param name="pathname">パス</param>
    /// <returns>ショートバージョンのパス</returns>
    public static string GetShortPath(string pathname)
    {
      if (pathname == null)
      {
        return string.Empty;
      }

      // Example: a 30-character path becomes "..." followed by its last 21 characters, 24
      // characters in total. Paths of 24 characters or fewer are returned unchanged.
      if (pathname.Length > 24)
      {
        pathname = "..." + pathname.Substring(pathname.Length - 24 + 3);
      }

      return pathname;
    }

    /// <summary>
    /// パスとファイル名を連結
    /// </summary>
    public static string GetCombinePath(string pathA, string filename)
    {
      string fullPath;

      // Only the bare root "\\" avoids the extra backslash. Any other pathA gets one added, even
      // if it already ends with one.
      if (pathA == "\\")
      {
        fullPath = pathA + filename;
      }
      else
      {
        fullPath = pathA + "\\" + filename;
      }

      return fullPath;
    }

    /// <summary>USBメモリのパス ※QI用に変更不可とさせて頂きます</summary>
    public static string USBMemoryPath
    {
      get
      {
        return "ハード ディスク";
      }
    }

    /// <summary>__IAMUSB.CFGの存在チェック</summary>
    /// <returns>フォルダのパス</returns>
    private static string GetUSBMemoryPathForQi()
    {
      string path = "ハード ディスク";
      // The path is relative, so Path.Combine leaves it relative and File.Exists resolves it from
      // the current directory. When the marker file is found, "2" is appended to the folder name.
      if (File.Exists(System.IO.Path.Combine(path, "__IAMUSB.CFG")))
      {
        return path + "2";
      }

      return path;
    }

    /// <summary>USBメモリの名称</summary>
    public static string USBMemoryName
    {
      get
      {
        return "USBメモリ";
      }
    }

    /// <summary>USBメモリのパスHead[M-Surveyの時は"C:\\"]</summary>
    public static string USBMemoryPathHead
    {
      get
      {
        return "C:\\";
      }
    }

    /// <summary>USBバックアップパス</summary>
    public static string USBBackupPath
    {
      get
      {
        // Gives "\\ハード ディスク\\NTTS\\Job", built from USBMemoryPath.
        return @"\" + USBMemoryPath + @"\NTTS\Job";
      }
    }

    /// <summary>EQUバックアップパス</summary>
    public static string EQUBackupPath
    {
      get
      {
        return @"\My Documents\_BackupJob";
      }
    }

    /// <summary>USBが接続されているかをチェック</summary>
    /// <returns>true：USB発見　false：USBなし</returns>
    public static bool CheckUSBConnect()
    {
      // Folder names are compared exactly and case-sensitively against the "\\"-prefixed names
      // that Directory.GetDirectories returns.
      string USBPath = @"\" + USBMemoryPath;
      string[] directories = Directory.GetDirectories(@"\");
      foreach (string dir in directories)
      {
        if (dir.CompareTo(USBPath) == 0)
        {
          DirectoryInfo dinfo = new DirectoryInfo(USBPath);
          try
          {
            // The files are enumerated only to force access to the folder. Only IOException is
            // turned into false; other exceptions propagate to the caller.
            foreach (FileInfo file in dinfo.GetFiles())
            {
              // 何かしらファイルを取得することによって、
              // USBの物理的な差し抜きによる不整合を発見する。
            }
          }
          catch (IOException)
          {
            // 不整合
            return false;
          }
          // USB発見
          return true;
        }
      }
      // USB不在
      return false;
    }

    /// <summary>ファイルパスからUSBネームをUSBパス※QI対応,M-Surveyの場合はパスを同じで返される</summary>
    /// <returns>ファイルパス※QI対応</returns>
    public static string ChangeUSBPath(string fullPath)
    {
      // The range given to StringBuilder.Replace covers only the first occurrence, so later
      // occurrences of the name stay as they are. A null fullPath throws when IndexOf is called.
      int indexUSB = fullPath.IndexOf(PathUtility.USBMemoryName);
      if (indexUSB > -1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(fullPath);
        return sb.Replace(PathUtility.USBMemoryName, PathUtility.USBMemoryPath, indexUSB, PathUtility.USBMemoryName.Length).ToString();
      }
      return fullPath;
    }

    /// <summary>ファイルパスからUSBパスをUSBネーム※QI対応,M-Surveyの場合はパスを同じで返される</summary>
    /// <returns>ファイルパス</returns>
    public static string ChangeUSBName(string fullPath)
    {
      // Reverse of ChangeUSBPath: only the first occurrence of the folder name is replaced with
      // the display name.
      int indexUSB = fullPath.IndexOf(PathUtility.USBMemoryPath);
      if (indexUSB > -1)
      {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(fullPath);
        return sb.Replace(PathUtility.USBMemoryPath, PathUtility.USBMemoryName, indexUSB, PathUtility.USBMemoryPath.Length).ToString();
      }
      return fullPath;
    }

    /// <summary>
    /// ファイル生成が可能かを返す
    /// </summary>
    /// <param name="TarDirPath"></param>
    /// <returns></returns>
    public static bool CanCreateFile(string TarDirPath)
    {
      // Any exception from File.GetAttributes, such as for a path that does not exist, reaches the
      // caller. Otherwise the path is refused if it is read-only or hidden, and accepted in every
      // other case.
      FileAttributes attributes = File.GetAttributes(TarDirPath);
      bool bReadOnly = (attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
      bool bHidden = (attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
      if (bReadOnly == true)
      {
        return false;
      }
      if (bHidden == true)
      {
        return false;
      }
      return true;
    }
  }
}
