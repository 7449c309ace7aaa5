/*
 * Keeps a local, file-backed cache of model summaries fetched from a remote model web service, and
 * answers lookups and searches through it. One shared instance is built lazily. Its constructor
 * creates the service client and tries to restore the cache from a binary file, starting with an
 * empty cache when the file is absent or unreadable. The create and update methods get the id list
 * from the service, fetch each model and add or replace entries in the shared cache, either on the
 * caller's thread or on a background worker with progress and cancellation. Searches ask the
 * service for matching ids and resolve each through the indexer, which looks in the cache and then
 * in the service's full id list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using OntologyStorage.BioModelsWebService;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;

namespace OntologyStorage
{
    public sealed class BioModels
    {
        /// <summary>
        /// Every model id the service lists, shared by all instances; it is filled on the first
        /// read of AllIds and reused until AllIds is set again.
        /// </summary>
        static List<string> _AllIds;

        public BioModelsWebServicesService Client { get; set; }

        public BioModelsCache Cache { get; set; }
        
        /// <summary>
        /// The constructor reads this path once, so changing it after the shared instance exists
        /// only affects later Save calls.
        /// </summary>
        public static string CacheFileName { get { return _CacheFileName; } set { _CacheFileName = value; } }

        /// <summary>
        /// Set during type initialization to a file named biomodelscache.dat inside the user's
        /// local application data folder.
        /// </summary>
        static string _CacheFileName = GetCacheFileName();

        static string GetCacheFileName()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "biomodelscache.dat");
        }

        public BioModels()
        {
            Client = new BioModelsWebServicesService();

            // Runs after Client is assigned, so a failed restore still leaves a usable client.
            InitializeCache();
        }

        void InitializeCache()
        {
            // Assigned before the try so that Cache is never null, even when reading or
            // deserializing the file throws.
            Cache = new BioModelsCache();

            try
            {
                var serializer = new BinaryFormatter();

                if (File.Exists(CacheFileName))
                {
                    // The whole file is read into memory first, so the file handle is released
                    // before deserialization starts.
                    using (var stream = new MemoryStream(File.ReadAllBytes(CacheFileName)))
                        Cache = (BioModelsCache)serializer.Deserialize(stream);
                }
            }
            catch { }
        }

        /// <summary>
        /// The runtime creates instance the first time Instance reaches this type, and type
        /// initialization is thread-safe, so only one BioModels is built.
        /// </summary>
        class SingletonProvider
        {
            internal static readonly BioModels instance = new BioModels();

            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static SingletonProvider()
            {
            }
        }

        public static BioModels Instance
        {
            get
            {
                return SingletonProvider.instance;
            }
        }

        /// <summary>
        /// Runs on the caller's thread and fetches every listed model again, including ids already
        /// cached. It works on the shared instance, not necessarily this one.
        /// </summary>
        public void CreateCacheFromService(bool includeUncurated)
        {
            var client = Instance.Client;
            string[] ids;
            if (includeUncurated)
                ids = client.getAllModelsId();
            else
                ids = client.getAllCuratedModelsId();

            foreach (var id in ids)
            {
                var model = SimpleModel.ForId(id);

                Instance.Cache.Add(model);
            }
        }

        /// <summary>
        /// Runs on the caller's thread and skips ids already cached, so a repeated call only
        /// fetches the missing models. It passes true as the second argument to ForId.
        /// </summary>
        public void CreateCacheFromServiceAsync(bool includeUncurated)
        {
            var client = Instance.Client;
            string[] ids;
            if (includeUncurated)
                ids = client.getAllModelsId();
            else
                ids = client.getAllCuratedModelsId();

            foreach (var id in ids)
            {
                if (Instance.Cache.Contains(id))
                    continue;

                var model = SimpleModel.ForId(id,true);

                Instance.Cache.Add(model);
            }
        }



        /// <summary>
        /// Every listed model is fetched from the service, whether or not it is cached. A cached
        /// copy is replaced only by a newer one, and an uncached id is added.
        /// </summary>
        public void UpdateCacheFromService(bool includeUncurated)
        {
            var client = Instance.Client;
            string[] ids;
            if (includeUncurated)
                ids = client.getAllModelsId();
            else
                ids = client.getAllCuratedModelsId();

            foreach (var id in ids)
            {
                var serviceModel = SimpleModel.ForId(id);
                if (Instance.Cache.Contains(id))
                {
                    var cachedModel = Instance.Cache[id];
                    // CompareTo must be strictly positive, so a service copy with the same
                    // timestamp as the cached one leaves the cached entry in place.
                    if (serviceModel.LastModification.CompareTo(cachedModel.LastModification) > 0)
                        Instance.Cache.Cache[id] = serviceModel;
                }
                else
                {
                    Instance.Cache.Add(serviceModel);
                }
            }
        }
        /// <summary>
        /// Runs the same update loop as UpdateCacheFromService on a BackgroundWorker and returns as
        /// soon as the worker starts. All three callbacks may be null.
        /// </summary>
        public void UpdateCacheFromServiceAsync(bool includeUncurated, Action doneCallback, Action<int, int> progressCallback, Func<bool> cancelCallback)
        {
            using (var worker = new BackgroundWorker())
            {
                worker.DoWork += (e, o) =>
                {
                    var client = Instance.Client;

                    string[] ids;
                    if (includeUncurated)
                        ids = client.getAllModelsId();
                    else
                        ids = client.getAllCuratedModelsId();

                    int index = 0;
                    foreach (var id in ids)
                    {
                        // Cancellation is checked before each fetch, so the model already being
                        // fetched finishes. After the break, RunWorkerCompleted still fires and
                        // doneCallback runs.
                        if (cancelCallback != null && cancelCallback())
                            break;

                        var serviceModel = SimpleModel.ForId(id);
                        if (Instance.Cache.Contains(id))
                        {
                            var cachedModel = Instance.Cache[id];
                            if (serviceModel.LastModification.CompareTo(cachedModel.LastModification) > 0)
                                Instance.Cache.Cache[id] = serviceModel;
                        }
                        else
                        {
                            Instance.Cache.Add(serviceModel);
                        }
                        // Progress is reported before index grows, so for 3 ids the calls are
                        // (0,3), (1,3) and (2,3); the first argument never reaches the total.
                        if (progressCallback != null)
                            progressCallback(index, ids.Length);

                        index++;
                    }
                };
                // This event fires after DoWork returns, whether the loop finished, stopped on
                // cancellation or threw.
                worker.RunWorkerCompleted += (e, o) =>
                    {
                        if (doneCallback != null)
                            doneCallback();
                    };

                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Fill-only background variant: cached ids are skipped, and progress is reported only for
        /// models newly fetched. For example, with 10 ids of which 4 are cached, the calls run from
        /// (0,10) to (5,10).
        /// </summary>
        public void CreateCacheFromServiceAsync(bool includeUncurated, Action doneCallback, Action<int, int> progressCallback, Func<bool> cancelCallback)
        {
            using (var worker = new BackgroundWorker())
            {
                worker.DoWork += (e, o) =>
                {
                    var client = Instance.Client;

                    string[] ids;
                    if (includeUncurated)
                        ids = client.getAllModelsId();
                    else
                        ids = client.getAllCuratedModelsId();

                    int index = 0;
                    foreach (var id in ids)
                    {
                        if (cancelCallback != null && cancelCallback())
                            break;

                        if (!Instance.Cache.Contains(id))
                        {
                            var serviceModel = SimpleModel.ForId(id);
                            
                            Instance.Cache.Add(serviceModel);

                            if (progressCallback != null)
                                progressCallback(index, ids.Length);

                            index++;
                        }
                    }
                };
                worker.RunWorkerCompleted += (e, o) =>
                {
                    if (doneCallback != null)
                        doneCallback();
                };

                worker.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Always returns the shared instance's cache ids, whichever object the property is read
        /// on.
        /// </summary>
        public List<string> CachedIds
        { 
            get
            {
                return Instance.Cache.Ids;
            }
        }

        /// <summary>
        /// The cache is serialized into memory before the file is touched, so a serialization error
        /// leaves the old file intact. The folder is created if missing, and all errors are
        /// swallowed, so callers get no signal that saving failed.
        /// </summary>
        public void Save()
        {
            try
            {
                var serializer = new BinaryFormatter();

                using (var stream = new MemoryStream())
                {
                    serializer.Serialize(stream, Cache);

                    Directory.CreateDirectory(Path.GetDirectoryName(CacheFileName));
                    File.WriteAllBytes(CacheFileName, stream.ToArray());
                }
            }
            catch { }
        }

        /// <summary>
        /// The shared cache is replaced only after deserialization succeeds, so a bad stream leaves
        /// the existing cache as it was. The stream is closed only on success.
        /// </summary>
        public void Load(Stream stream)
        {
            try
            {
                var serializer = new BinaryFormatter();
                
                var cache = (BioModelsCache)serializer.Deserialize(stream);

                stream.Close();

                Instance.Cache = cache;
            }
            catch (Exception)
            {
            }
        }

        public void Load(string fileName)
        {
            try
            {
                // FileMode.Open throws for a missing file; the catch ignores this and the cache
                // stays unchanged.
                using (var stream = new FileStream(fileName, FileMode.Open))
                    Load(stream);
            }
            catch { }
        }

        /// <summary>
        /// Each id goes through the indexer, which may add it to the cache. An id unknown to both
        /// the cache and AllIds becomes a null entry in the result.
        /// </summary>
        List<SimpleModel> GetModelsForIdList(IEnumerable<string> list)
        {
            var result = new List<SimpleModel>();

            foreach (var id in list)
                result.Add(this[id]);

            return result;
        }
        
        /// <summary>
        /// Each GetModelsBy method asks the service for matching ids and then resolves them to
        /// models through the cache.
        /// </summary>
        public List<SimpleModel> GetModelsByPublication(string publication)
        {
            return GetModelsForIdList(Client.getModelsIdByPublication(publication));
        }

        public List<SimpleModel> GetModelsByUniprotId(string uniprotId)
        {
            return GetModelsForIdList(Client.getModelsIdByUniprotId(uniprotId));
        }

        public List<SimpleModel> GetModelsByUniprot(string uniprot)
        {
            return GetModelsForIdList(Client.getModelsIdByUniprot(uniprot));
        }

        public List<SimpleModel> GetModelsByGoId(string goId)
        {
            return GetModelsForIdList(Client.getModelsIdByGOId(goId));
        }

        public List<SimpleModel> GetModelsByGo(string goTerm)
        {
            return GetModelsForIdList(Client.getModelsIdByGO(goTerm));
        }

        public List<SimpleModel> GetModelsByChEBIId(string chEBIId)
        {
            return GetModelsForIdList(Client.getModelsIdByChEBIId(chEBIId));
        }

        public List<SimpleModel> GetModelsByChEBI(string chebi)
        {
            return GetModelsForIdList(Client.getModelsIdByChEBI(chebi));
        }

        public List<SimpleModel> GetModelsByTaxonomy(string taxonomy)
        {
           return GetModelsForIdList(Client.getModelsIdByTaxonomy(taxonomy));
        }

        public List<SimpleModel> GetModelsByTaxonomyId(string taxonomyId)
        {
            return GetModelsForIdList(Client.getModelsIdByTaxonomyId(taxonomyId));
        }

        public List<SimpleModel> GetModelsByPerson(string person)
        {
            return GetModelsForIdList(Client.getModelsIdByPerson(person));
        }

        /// <summary>
        /// Labels the user can pick from. Each label except "Id/Name" matches a case in GetModels,
        /// so "Id/Name" falls to the default branch.
        /// </summary>
        public static string[] SearchTypes
        {
            get
            {
                return new[] { "Id/Name", "Person", "Taxonomy", "ChEBI", "GO", "UniProt", "Publication" };
            }
        }

        List<SimpleModel> GetModelsForName(string searchTerm)
        {
            return Cache.GetModelsForName(searchTerm);
        }
        
        public List<SimpleModel> GetModels(string searchType, string searchTerm)
        {
            switch (searchType)
            {
                case "Publication":
                    return GetModelsByPublication(searchTerm);
                // The text search runs first; the id search runs only when the text search returns
                // nothing.
                case "UniProt":
                    {
                        var result = GetModelsByUniprot(searchTerm);
                        if (result.Count == 0)
                            result = GetModelsByUniprotId(searchTerm);
                        return result;
                    }
                case "GO":
                    {
                        var result = GetModelsByGo(searchTerm);
                        if (result.Count == 0)
                            result = GetModelsByGoId(searchTerm);
                        return result;
                    }
                case "ChEBI":
                    {
                        var result = GetModelsByChEBI(searchTerm);
                        if (result.Count == 0)
                            result = GetModelsByChEBIId(searchTerm);
                        return result;
                    }
                case "Taxonomy":
                    {
                        var result = GetModelsByTaxonomy(searchTerm);
                        if (result.Count == 0)
                            result = GetModelsByTaxonomyId(searchTerm);
                        return result;
                    }
                case "Person":
                    return GetModelsByPerson(searchTerm);
                // An exact id match through the indexer wins. Otherwise only the local cache is
                // searched by name, and the service is not asked.
                default:
                    {
                        var model = this[searchTerm];
                        if (model != null)
                            return new List<SimpleModel> { model };

                        return GetModelsForName(searchTerm);
                    }
            }
        }

        /// <summary>
        /// The first read calls the service. Setting this to null makes the next read fetch the
        /// list again.
        /// </summary>
        public static List<string> AllIds
        {
            get
            {
                if (_AllIds == null)
                {
                    _AllIds = new List<string>();
                    _AllIds.AddRange(Instance.Client.getAllModelsId());
                }
                return _AllIds;
            }
            set
            {
                _AllIds = value;
            }
        }
        
        /// <summary>
        /// Lookup order is the cache first, then the full id list. An id found only in the list is
        /// added to the cache with Cache.Add(id) and read back. Any other id returns null.
        /// </summary>
        public SimpleModel this[string id]
        {
            get
            {
                if (CachedIds.Contains(id))
                    return Instance.Cache[id];

                if (AllIds.Contains(id))
                {
                    Instance.Cache.Add(id);
                    return Instance.Cache[id];
                }

                return null;
            }
            set
            {
                // Writes into the shared instance's cache, whichever object the indexer is used
                // on.
                Instance.Cache[id] = value;
            }
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing.
        /// </summary>
        public string GetSBML(string id)
        {
            var model = this[id];
            return model == null ? null : model.SBML;
        }

    }
}
