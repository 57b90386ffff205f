/*
 * Performs file operations on a CE terminal. Existence checks and timestamps go through
 * FileInfoCE, and deleting and moving go through RemoteFile, instead of System.IO.File. Move
 * checks the source with CheckExsitFile first and turns a false result from RemoteFile.MoveFile
 * into an IOException that names the destination. Each call builds a fresh FileInfoCE or
 * RemoteFile, so nothing is cached between calls.
 */
using System;
using System.IO;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// CE端末でのFileクラスのメソッドを提供する。
    /// </summary>
    static class FileCE
    {
        /// <summary>
        /// 指定したファイルが存在すれば trueを返す。(フォルダは false)
        /// </summary>
        /// <param name="path">チェックするファイルのパス。</param>
        /// <returns>ファイルが存在していれば true。</returns>
        public static bool Exists(string path)
        {
            FileInfoCE fileInfo = FileInfoCE.GetFileInfoCE(path);
            // A directory at the path also reports Exists, so the Directory attribute bit is
            // tested and a folder gives false.
            return fileInfo.Exists && (fileInfo.Attributes & FileAttributes.Directory) == 0;
        }

        /// <summary>
        /// 指定したファイルを削除する。ファイルがなければ何もしない。
        /// </summary>
        /// <param name="path">削除するファイルのパス。</param>
        public static void Delete(string path)
        {
            RemoteFile remoteFile = new RemoteFile();
            // Unlike Move, this does not check that the path exists first.
            remoteFile.DeleteFile(path);
        }

        /// <summary>
        /// ファイルを新しい場所へ移動する。
        /// </summary>
        /// <param name="sourceFileName">移動するファイルのパス。</param>
        /// <param name="destFileName">移動先のパス。</param>
        public static void Move(string sourceFileName, string destFileName)
        {
            // Checked first so that a missing source raises FileNotFoundException rather than the
            // IOException used for other failures.
            CheckExsitFile(sourceFileName);

            RemoteFile remoteFile = new RemoteFile();
            if (!remoteFile.MoveFile(sourceFileName, destFileName))
            {
                throw new IOException(destFileName);
            }
        }

        /// <summary>
        /// パスにファイルまたはディレクトリがなければ例外を投げる。
        /// </summary>
        /// <param name="path">チェックするパス。</param>
        public static void CheckExsitFile(string path)
        {
            // Unlike Exists, this check also passes for a directory, because the attributes are
            // not tested.
            if (!FileInfoCE.GetFileInfoCE(path).Exists)
            {
                throw new FileNotFoundException(path, path);
            }
        }

        /// <summary>
        /// ファイルが最後に書き込みされた日時を取得する。
        /// </summary>
        public static DateTime GetLastWriteTime(string path)
        {
            // The timestamp getters read a new FileInfoCE on each call and do not check that the
            // file exists.
            return FileInfoCE.GetFileInfoCE(path).LastWriteTime;
        }

        /// <summary>
        /// ファイルの作成日時をUTC形式で取得する。
        /// </summary>
        public static DateTime GetCreationTimeUtc(string path)
        {
            return FileInfoCE.GetFileInfoCE(path).CreationTimeUtc;
        }

        /// <summary>
        /// ファイルの最終アクセス日時をUTC形式で取得する。
        /// </summary>
        public static DateTime GetLastAccessTimeUtc(string path)
        {
            return FileInfoCE.GetFileInfoCE(path).LastAccessTimeUtc;
        }

        /// <summary>
        /// ファイルが最後に書き込みされた日時をUTC形式で取得する。
        /// </summary>
        public static DateTime GetLastWriteTimeUtc(string path)
        {
            return FileInfoCE.GetFileInfoCE(path).LastWriteTimeUtc;
        }
    }
}
