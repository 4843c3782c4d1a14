namespace IxreTro
{
    /// <summary>
    /// One auto-import folder; serialized as FolderName|RecurseFolders|BackupOldFiles|BackupFolderName.
    /// </summary>
    public class AutoImportFolderObject
    {
        public string FolderName = string.Empty;
        public bool RecurseFolders;
        public bool BackupOldFiles;
        public string BackupFolderName = string.Empty;

        public AutoImportFolderObject()
        {
        }

        public AutoImportFolderObject(string serialized)
        {
            // Fewer than four '|' parts set only FolderName. bool.Parse accepts "True" or "False"
            // in any case and throws on anything else.
            string[] parts = serialized.Split('|');
            FolderName = parts[0];
            if (parts.Length < 4) return;
            RecurseFolders = bool.Parse(parts[1]);
            BackupOldFiles = bool.Parse(parts[2]);
            BackupFolderName = parts[3];
        }

        public string SerializeBackToString()
        {
            // Names must not contain '|', because the constructor splits on it.
            return FolderName + "|" + RecurseFolders + "|" + BackupOldFiles + "|" + BackupFolderName;
        }
    }
}
