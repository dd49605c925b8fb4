/*
 * Builds the list of counters for one monitoring family and the shared table of categories they
 * belong to. The constructor calls CreateCounters, which fills the static Categories table once
 * under a lock. It then either lists the configuration entries or numbered slots for the
 * configuration, I/O and function families, or reflects over a snapshot struct. In that
 * reflection, private fields after a public field become numbered elements of it. CategoryOf picks
 * each counter's category, first from the family and then from the field-name prefix.
 */
using System;
using System.Collections;
using System.Reflection;
using TorraTra.ServerMonitor;

namespace TorraTra.ServerCounters
{
    /// <summary>
    /// The counter table of each family. A snapshot family (system, user, file, SQL cache) has
    /// one counter for each field of its snapshot struct (GSMS, GUMS, GFMS, SQLS), named by the
    /// field and read at its offset; the private fields that follow a field are the rest of its
    /// inline array and give the counters "name[1]", "name[2]", ... The system configuration has
    /// one counter for each SYSCFG_IDX entry, the I/O performance one for each of its IXPLMT
    /// values, and the function statistics one for each function number.
    /// </summary>
    public partial class ServerCounters
    {
        /// <summary>
        /// Create the counters of one family, ready for Update().
        /// </summary>
        public ServerCounters(COUNTERS_TYPE CounterType) : this()
        {
            // The constructor always starts with an empty IndexedList, so whatever the chained
            // constructor left in Counters is replaced.
            cType = CounterType;
            Counters = new IndexedList();
            // CreateCounters returns a new ArrayList on each call, so counters keep the order in
            // which it built them.
            foreach (Counter counter in CreateCounters(CounterType))
            {
                // A counter is shown under the name of its snapshot field.
                counter.ShortDesc = counter.Name;
                Counters.Add(counter);
            }
        }

        /// <summary>
        /// Categories is static and shared by all instances. This is only called from
        /// CreateCounters, under a lock and while the table is empty, so the thirteen entries are
        /// added once. The last argument is false only for CONFIG and STATS.
        /// </summary>
        private static void InitializeCategories()
        {
            Categories.Add(new Category(COUNTER_CATEGORY.RW,          "Read/Write",        true));
            Categories.Add(new Category(COUNTER_CATEGORY.LOCKS,       "Locks",             true));
            Categories.Add(new Category(COUNTER_CATEGORY.MISC,        "Miscellaneous",     true));
            Categories.Add(new Category(COUNTER_CATEGORY.LOGS,        "Logs",              true));
            Categories.Add(new Category(COUNTER_CATEGORY.DATIDX,      "Data/Index",        true));
            Categories.Add(new Category(COUNTER_CATEGORY.TRANS,       "Transactions",      true));
            Categories.Add(new Category(COUNTER_CATEGORY.SYNC,        "Synchronization",   true));
            Categories.Add(new Category(COUNTER_CATEGORY.ISAM,        "ISAM",              true));
            Categories.Add(new Category(COUNTER_CATEGORY.MEMORY,      "Memory",            true));
            Categories.Add(new Category(COUNTER_CATEGORY.SQLS,        "SQL Cache",         true));
            Categories.Add(new Category(COUNTER_CATEGORY.CONFIG,      "Configuration",     false));
            Categories.Add(new Category(COUNTER_CATEGORY.STATS,       "Statistics",        false));
            Categories.Add(new Category(COUNTER_CATEGORY.CONNECTIONS, "Connections",       true));
        }

        /// <summary>
        /// The category of a snapshot field, from its name.
        /// </summary>
        internal static COUNTER_CATEGORY CategoryOf(COUNTERS_TYPE family, string name)
        {
            // Family checks run before any name check, so a SQL cache or user field is never
            // sorted by its prefix.
            if (family == COUNTERS_TYPE.SQLS_SNAPSHOT) return COUNTER_CATEGORY.SQLS;
            if (family == COUNTERS_TYPE.USER_SNAPSHOT) return COUNTER_CATEGORY.CONNECTIONS;
            if (family == COUNTERS_TYPE.SYSTEM_CONFIG) return COUNTER_CATEGORY.CONFIG;
            if (family == COUNTERS_TYPE.IO_PERF) return COUNTER_CATEGORY.RW;
            if (family == COUNTERS_TYPE.FUNCTIONS) return COUNTER_CATEGORY.STATS;
            // Prefix tests run in this order and the first match wins. In a system or file
            // snapshot, a name starting with "fred" is RW.
            if (name.StartsWith("sctlok") || name.StartsWith("sctblk")) return COUNTER_CATEGORY.LOCKS;
            if (name.StartsWith("sct_tr") || name.StartsWith("scttrn")) return COUNTER_CATEGORY.TRANS;
            if (name.StartsWith("sct_rd") || name.StartsWith("sct_wr") || name.StartsWith("sct_rc") || name.StartsWith("sct_wc")
                || name.StartsWith("fred") || name.StartsWith("fwrt")) return COUNTER_CATEGORY.RW;
            if (name.StartsWith("sctwlg") || name.StartsWith("sctrlg") || name.StartsWith("sctxlg")) return COUNTER_CATEGORY.LOGS;
            if (name.StartsWith("sctsync")) return COUNTER_CATEGORY.SYNC;
            if (name.StartsWith("sctism")) return COUNTER_CATEGORY.ISAM;
            if (name.StartsWith("sctmem")) return COUNTER_CATEGORY.MEMORY;
            // An unmatched system-snapshot field falls to DATIDX; an unmatched field of any other
            // family, in practice the file snapshot, falls to MISC.
            return family == COUNTERS_TYPE.SYSTEM_SNAPSHOT ? COUNTER_CATEGORY.DATIDX : COUNTER_CATEGORY.MISC;
        }

        /// <summary>
        /// The fields that describe the snapshot itself (versions, lengths, its time, byte order)
        /// rather than count anything.
        /// </summary>
        private static bool IsHeaderField(string name)
        {
            // This is an exact match on the base name. The caller passes the array name, so
            // elements such as "client_ver[1]" count as header fields too.
            switch (name)
            {
                case "client_ver": case "server_ver": case "fixlen": case "varlen": case "contents":
                case "logsets": case "unused": case "snapshottm": case "scthrtimbas":
                case "sflvr": case "salgn": case "spntr": case "availt":
                    return true;
            }
            return false;
        }

        internal static ArrayList CreateCounters(COUNTERS_TYPE family)
        {
            // The outer check skips the lock once the table is filled. The inner check stops a
            // second waiting thread from adding every category again.
            if (Categories.Count == 0)
            {
                lock (Categories)
                {
                    if (Categories.Count == 0)
                        InitializeCategories();
                }
            }
            ArrayList list = new ArrayList();
            Type snapshot = null;
            // The four snapshot families only choose a struct and break out to the reflection code
            // below. The other families return their list here, and an unknown family gets an
            // empty list.
            switch (family)
            {
                case COUNTERS_TYPE.SYSTEM_SNAPSHOT: snapshot = typeof(GSMS); break;
                case COUNTERS_TYPE.USER_SNAPSHOT:   snapshot = typeof(GUMS); break;
                case COUNTERS_TYPE.FILE_SNAPSHOT:   snapshot = typeof(GFMS); break;
                case COUNTERS_TYPE.SQLS_SNAPSHOT:   snapshot = typeof(SQLS); break;
                case COUNTERS_TYPE.SYSTEM_CONFIG:
                    foreach (SYSCFG_IDX idx in Enum.GetValues(typeof(SYSCFG_IDX)))
                    {
                        // Enum values at or above ctmon.CFGLMT get no counter.
                        if ((int)idx >= ctmon.CFGLMT)
                            continue;
                        list.Add(new Counter(family, COUNTER_CATEGORY.CONFIG, idx.ToString(), typeof(Int32), 0,
                            FORMAT.INTDEC, false, false, true, idx));
                    }
                    return list;
                case COUNTERS_TYPE.IO_PERF:
                    // Names run from "ioperf[0]" to "ioperf[IXPLMT-1]".
                    for (int i = 0; i < ctmon.IXPLMT; i++)
                        list.Add(new Counter(family, COUNTER_CATEGORY.RW, "ioperf[" + i + "]", typeof(UInt32), 0,
                            FORMAT.INTDEC, true, false, false));
                    return list;
                case COUNTERS_TYPE.FUNCTIONS:
                    for (int i = 0; i < ctmon.FUNCTIONS_MAX; i++)
                        list.Add(new Counter(family, COUNTER_CATEGORY.STATS, "function[" + i + "]", typeof(Int32), 0,
                            FORMAT.INTDEC, true, false, false));
                    return list;
                default:
                    return list;
            }

            string arrayName = null;
            int arrayIndex = 0;
            // The grouping depends on fields coming back in declaration order. For a public "x"
            // followed by private "x1" and "x2", the counters are "x", "x[1]" and "x[2]".
            foreach (FieldInfo field in snapshot.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                string name;
                // A public field starts a new array and resets the index to zero.
                if (field.IsPublic)
                {
                    name = arrayName = field.Name;
                    arrayIndex = 0;
                }
                else if (arrayName != null && field.Name.StartsWith(arrayName))
                {
                    name = arrayName + "[" + (++arrayIndex) + "]";
                }
                else
                {
                    // A private field before any public field, or one not sharing the current
                    // prefix, is skipped. It leaves arrayName and arrayIndex unchanged, so a later
                    // matching private field continues the numbering.
                    continue;
                }
                // The test uses arrayName, not name, so every element takes the header status of
                // its base field.
                bool counts = !IsHeaderField(arrayName);
                // This is a substring test anywhere in the base name, not a prefix test.
                bool mayDecrease = arrayName.Contains("cur") || arrayName.Contains("hgh") || arrayName.Contains("max");
                // The first flag is false for header fields and for Byte fields. The second flag
                // is false only for header fields.
                list.Add(new Counter(family, CategoryOf(family, arrayName), name, field.FieldType, 0,
                    FORMAT.INTDEC, counts && field.FieldType != typeof(Byte), counts, mayDecrease));
            }
            return list;
        }
    }
}
