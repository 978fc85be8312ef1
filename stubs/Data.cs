// Stand-in for the host's database access (Serenity data layer and the host's data context), not
// served here: every set is kept in one plain JSON file, started from seed.json when missing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serenity.CarlistModels;

namespace Serenity
{
    public interface ITransaction
    {
        Task SaveChangesAsync();
    }
}

namespace Serenity.Services
{
    /// <summary>An entity as it stands after its transaction is saved (ids filled in).</summary>
    public class CompletedEntityFromTransaction<T>
    {
        public T Entity { get; private set; }
        public static explicit operator CompletedEntityFromTransaction<T>(T entity) => new() { Entity = entity };
    }
}

namespace Serenity.Data
{
    public static class EntityExtensions
    {
        public static Task<List<T>> ToListAsync<T>(IEnumerable<T> query) => Task.FromResult(query.ToList());
    }
}

namespace Serenity.CarlistModels
{
    public class Term
    {
        public int TermId { get; set; }
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public string Category { get; set; }
        public int? ParentId { get; set; }
        public string Title { get; set; }
        public string TermCode { get; set; }
        public int Level { get; set; }
        public bool CheckedCtrl { get; set; }
    }
}

namespace Obsalin.Utilities
{
    public class EntitySet<T> : EnumerableQuery<T>
    {
        public List<T> Items { get; }
        public EntitySet(List<T> items) : base(items) { Items = items; }
        public void Add(T entity) => Items.Add(entity);
    }

    public class DataContext : Serenity.ITransaction
    {
        private readonly string file;
        private readonly JObject data;
        private readonly Dictionary<string, IList> sets = new();

        public DataContext(string file)
        {
            this.file = file;
            string seed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            string json = File.Exists(file) ? File.ReadAllText(file) : File.Exists(seed) ? File.ReadAllText(seed) : "{}";
            data = JObject.Parse(json);
        }

        public EntitySet<T> Set<T>()
        {
            lock (sets)
            {
                string name = typeof(T).Name;
                if (!sets.TryGetValue(name, out var items))
                    sets[name] = items = data[name]?.ToObject<List<T>>() ?? new List<T>();
                return new EntitySet<T>((List<T>)items);
            }
        }

        public Task SaveChangesAsync()
        {
            lock (sets)
            {
                var terms = Set<Term>().Items;
                foreach (var term in terms.Where(t => t.TermId == 0))
                    term.TermId = terms.Max(t => t.TermId) + 1;
                foreach (var set in sets)
                    data[set.Key] = JArray.FromObject(set.Value);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, data.ToString(Formatting.Indented));
            }
            return Task.CompletedTask;
        }
    }
}
