using System;
using System.IO;

public static class FileHelper2
{
    /// <summary>
    /// Ready means it opens with no sharing and is longer than zero bytes; an empty, missing or
    /// locked file reports false.
    /// </summary>
    public static bool IsFileReady(String sFilename)
    {
        try
       {
           using (FileStream inputStream = File.Open(sFilename, FileMode.Open, FileAccess.Read, FileShare.None))
           {
               if (inputStream.Length > 0)
               {
                   return true;
               }
               else
               {
                   return false;
               }
           }
       }
       catch (Exception)
       { 
            return false; 
       }
    }

    /// <summary>
    /// Spins with no delay or timeout, so a file that never becomes ready blocks the calling thread
    /// forever.
    /// </summary>
    public static void WaitForFile(String fileName)
    { 
       do
       {
       } 
       while (!IsFileReady(fileName));
   }
   
   public static void TouchFile(String sFilename)
   {
       
   }
}
