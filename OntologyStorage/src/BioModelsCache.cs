using System;
using System.Collections.Generic;

namespace OntologyStorage
{
    /// <summary>
    /// The models fetched from BioModels, by id. It is saved and loaded whole with the
    /// BinaryFormatter (BioModels.Save / Load). Models are added from background workers, so every
    /// access takes the lock of the dictionary.
    /// </summary>
    [Serializable]
    public class BioModelsCache
    {
        readonly Dictionary<string, SimpleModel> _Cache = new Dictionary<string, SimpleModel>();

        public IDictionary<string, SimpleModel> Cache
        {
            get { return _Cache; }
        }

        public List<string> Ids
        {
            get
            {
                lock (_Cache)
                    return new List<string>(_Cache.Keys);
            }
        }

        public void Add(SimpleModel model)
        {
            lock (_Cache)
                _Cache[model.Id] = model;
        }

        /// <summary>
        /// Fetches the model from the service and keeps it under the given id.
        /// </summary>
        public void Add(string id)
        {
            SimpleModel model = SimpleModel.ForId(id);
            lock (_Cache)
                _Cache[id] = model;
        }

        public bool Contains(string id)
        {
            lock (_Cache)
                return _Cache.ContainsKey(id);
        }

        public SimpleModel this[string id]
        {
            get
            {
                SimpleModel model;
                lock (_Cache)
                    return _Cache.TryGetValue(id, out model) ? model : null;
            }
            set
            {
                lock (_Cache)
                    _Cache[id] = value;
            }
        }

        /// <summary>
        /// The cached models whose name contains the text, ignoring case.
        /// </summary>
        public List<SimpleModel> GetModelsForName(string searchTerm)
        {
            List<SimpleModel> result = new List<SimpleModel>();
            lock (_Cache)
            {
                foreach (SimpleModel model in _Cache.Values)
                {
                    if (model.Name != null && model.Name.IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0)
                        result.Add(model);
                }
            }
            return result;
        }
    }
}
