/*
 * Provides file-system helpers: one picks a fixed drive root with enough free space, one copies a
 * directory tree, and one takes the last segment of a path. The methods share no state and use
 * System.IO for enumerating and copying.
 */
using System;
using System.IO;
using System.Linq;

namespace DALRETIX.CodeKit.Utils
{
    public static class PathUtils
    {
        /// <summary>
        /// 获取D盘以后的第一个可用盘符
        /// </summary>
        /// <param name="minimunAvailableSize">最小的可用空间（M）</param>
        /// <returns></returns>
        public static string GetFirstDriverBeyondC(long minimunAvailableSize = 0)
        {
            string rootDirectory = "";
            // Only fixed drives are kept, and any drive whose root path contains the given literal
            // is dropped; the query is lazy and runs again for each Count and ElementAt.
            var drives = from a in DriveInfo.GetDrives()
                         where a.DriveType == DriveType.Fixed && !a.RootDirectory.FullName.Contains(@":rey\\")
                         select a;
            if (drives.Count() == 0)
            {
                throw new Exception("没有找到本机上可用分区");
            }
            // The minimum is in megabytes: 500 becomes 500*1024*1024 = 524,288,000 bytes, and the
            // default 0 lets every drive through.
            var drivesWithSpace = from a in drives
                                  where a.AvailableFreeSpace >= minimunAvailableSize * 1024 * 1024
                                  select a;
            // If no drive has enough space, the first fixed drive is returned anyway, so callers
            // cannot assume the size requirement was met; order follows DriveInfo.GetDrives.
            if (drivesWithSpace.Count() == 0)
            {
                rootDirectory = drives.ElementAt(0).RootDirectory.FullName;
            }
            else
            {
                rootDirectory = drivesWithSpace.ElementAt(0).RootDirectory.FullName;
            }
            return rootDirectory;
        }

        /// <summary>
        /// 拷贝文件夹
        /// </summary>
        /// <param name="sourceDirPath"></param>
        /// <param name="destDirPath"></param>
        public static void CopyDirectory(String sourceDirPath, String destDirPath)
        {
            // CreateDirectory does nothing if the folder already exists, so copying into an
            // existing tree merges the two.
            Directory.CreateDirectory(destDirPath);
            // Subdirectories are copied depth-first, before the files at the current level.
            foreach (string directoryPath in Directory.GetDirectories(sourceDirPath))
            {
                //取得将子目录的目录名称
                var dirName = Path.GetFileName(directoryPath);
                //生成目标目录的目录名称
                string destDirectory = Path.Combine(destDirPath, dirName);
                //创建子目录
                Directory.CreateDirectory(destDirectory);
                //递归下一级目录的内容
                CopyDirectory(directoryPath, destDirectory);
            }

            // Files are copied with overwrite set to true, so files of the same name in the
            // destination are replaced.
            foreach (string filePath in Directory.GetFiles(sourceDirPath))
            {
                //取得文件名
                var fileName = Path.GetFileName(filePath);
                //通过目标目录与文件名，生成目标文件的目录名
                string destFilePath = Path.Combine(destDirPath, fileName);
                //将源文件复制到目标目录去
                File.Copy(filePath, destFilePath, true);
            }
        }

        /// <summary>
        /// 从路径中获取文件夹名称（暂不支持根目录）
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetDirectoryNameFromPath(string path)
        {
            // Both kinds of slash split the path and empty segments are dropped, so
            // "C:\data\logs\" gives "logs" and "C:\" gives "C:"; a path of only spaces or
            // separators leaves nothing and throws.
            string[] pathSegments = path.Trim().Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (!pathSegments.Any())
            {
                throw new Exception("未提取到路径为" + path + "的局部路径，无法返回文件名称");
            }
            return pathSegments.Last();
        }
    }
}
