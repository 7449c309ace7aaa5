using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace OntologyStorage
{
    /// <summary>
    /// The look-up caches of OntologyStorage and InformationStorage, kept in
    /// InformationStorage.StorageFile. The first use loads that file, or starts empty when it is
    /// missing or unreadable.
    /// </summary>
    [Serializable]
    public class StorageType
    {
        private static StorageType _Instance;

        public static StorageType Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = Load();
                return _Instance;
            }
        }

        /// <summary>
        /// These fields are the binary format that Load reads. Adding, renaming or retyping one can
        /// make an existing file unreadable, and then the caches start empty.
        /// </summary>
        public Hashtable ChebiImageTable = new Hashtable();
        public Hashtable ChebiQueryTable = new Hashtable();
        public Hashtable KeggQueryTable = new Hashtable();
        public Hashtable MiriamData = new Hashtable();
        public Hashtable MiriamQueryTable = new Hashtable();
        public Hashtable OntologyQueryTable = new Hashtable();
        public Hashtable SBOMathImageTable = new Hashtable();
        public Hashtable SBOTable = new Hashtable();
        public Hashtable UniProtTable = new Hashtable();

        static StorageType Load()
        {
            try
            {
                // A missing, corrupt or mismatched file yields empty caches without an error. The
                // file is left in place until Save overwrites it.
                if (File.Exists(InformationStorage.StorageFile))
                {
                    using (FileStream stream = File.OpenRead(InformationStorage.StorageFile))
                        return (StorageType)new BinaryFormatter().Deserialize(stream);
                }
            }
            catch
            {
            }
            return new StorageType();
        }

        public void Save()
        {
            // The folder is created first. File.Create truncates the old file, so a failure while
            // writing leaves a file that Load treats as unreadable.
            Directory.CreateDirectory(Path.GetDirectoryName(InformationStorage.StorageFile));
            using (FileStream stream = File.Create(InformationStorage.StorageFile))
                new BinaryFormatter().Serialize(stream, this);
        }
    }
}
