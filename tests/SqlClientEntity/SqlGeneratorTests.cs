/*
 * Checks the store SQL that the provider's SqlGenerator writes for the command trees
 * System.Data.Entity produces. The query tests translate Entity SQL through
 * EntityCommand.ToTraceString and compare the exact text. So they check quoting, aliases such as
 * Extent1 and T2, parameter syntax and how nested selects are built, and they need no table. The
 * modification test saves inserts, updates and deletes through an ObjectContext against the
 * fixture's server. Meanwhile a TraceListener collects the SQL the provider traces, and the
 * expected statements are looked for in that list.
 */
using System;
using System.Collections.Generic;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Diagnostics;
using System.Linq;
using Tests.SqlClient;
using Veltalin.Data.SqlClient;
using Xunit;

namespace Tests.SqlClientEntity
{
    /// <summary>
    /// The SQL that 003's SqlGenerator writes for the command trees System.Data.Entity hands the
    /// provider: the queries' trees as their commands' text, the modifications' as the provider
    /// traces them while the changes are saved to the SQL server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class SqlGeneratorTests
    {
        private readonly SqlServerFixture m_server;

        public SqlGeneratorTests(SqlServerFixture server)
        {
            m_server = server;
        }

        private static string Sql(string entitySql)
        {
            using (EntityConnection conn = EntityModel.Connection("Data Source=127.0.0.1;User ID=admin;Password=ADMIN"))
            using (EntityCommand cmd = new EntityCommand(entitySql, conn))
            {
                cmd.Parameters.AddWithValue("city", "Lyon");
                return cmd.ToTraceString();
            }
        }

        [Fact]
        public void ScanFilterAndProjectSelectTheColumnsOfTheTable()
        {
            // The LIKE literal keeps its doubled quote ('O''%'), and the @city parameter appears
            // as :city.
            Assert.Equal("SELECT \"Extent1\".\"id\" AS \"id\", \"Extent1\".\"name\" AS \"name\", \"Extent1\".\"city\" AS \"city\" " +
                "FROM \"admin\".\"shop_customers\" AS \"Extent1\" WHERE ((\"Extent1\".\"city\" = :city) OR (\"Extent1\".\"name\" LIKE 'O''%'))",
                Sql("SELECT VALUE c FROM ShopEntities.Customers AS c WHERE c.City = @city OR c.Name LIKE 'O''%'"));
        }

        [Fact]
        public void JoinsJoinTheTablesOfBothSides()
        {
            // The nested join keeps its parentheses: the inner join of orders and customers
            // becomes the right side of the left outer join.
            Assert.Equal("SELECT \"Extent1\".\"id\" AS \"id\", \"Extent1\".\"name\" AS \"name\", \"Extent2\".\"total\" AS \"total\", " +
                "\"Extent3\".\"city\" AS \"city\" FROM \"admin\".\"shop_customers\" AS \"Extent1\" LEFT OUTER JOIN (\"admin\".\"shop_orders\" AS \"Extent2\" " +
                "INNER JOIN \"admin\".\"shop_customers\" AS \"Extent3\" ON (\"Extent2\".\"customer_id\" = \"Extent3\".\"id\")) " +
                "ON (\"Extent1\".\"id\" = \"Extent2\".\"customer_id\")",
                Sql("SELECT c.Name, o.Total, d.City FROM ShopEntities.Customers AS c LEFT OUTER JOIN " +
                    "(ShopEntities.Orders AS o INNER JOIN ShopEntities.Customers AS d ON o.CustomerId = d.Id) ON c.Id = o.CustomerId"));
            // EXISTS comes out as NOT (NOT EXISTS …), and the subquery refers to the outer Extent1
            // alias.
            Assert.Equal("SELECT \"Extent1\".\"id\" AS \"id\", \"Extent1\".\"name\" AS \"name\" FROM \"admin\".\"shop_customers\" AS \"Extent1\" " +
                "WHERE (NOT (NOT EXISTS (SELECT 1 AS \"C1\" FROM \"admin\".\"shop_orders\" AS \"Extent2\" " +
                "WHERE (\"Extent2\".\"customer_id\" = \"Extent1\".\"id\"))))",
                Sql("SELECT c.Name FROM ShopEntities.Customers AS c WHERE EXISTS(SELECT o FROM ShopEntities.Orders AS o WHERE o.CustomerId = c.Id)"));
        }

        [Fact]
        public void SortSkipAndTopStayInTheSelectTheyLimit()
        {
            // SKIP 1 and LIMIT 2 become TOP 2 SKIP 1 in the same inner select as its ORDER BY. The
            // outer select only picks the columns, including the constant C1.
            Assert.Equal("SELECT \"T2\".\"C1\" AS \"C1\", \"T2\".\"name\" AS \"name\" FROM (SELECT TOP 2 SKIP 1 \"Extent1\".\"name\" AS \"name\", " +
                "1 AS \"C1\" FROM \"admin\".\"shop_customers\" AS \"Extent1\" ORDER BY \"Extent1\".\"name\" DESC) AS \"T2\"",
                Sql("SELECT c.Name FROM ShopEntities.Customers AS c ORDER BY c.Name DESC SKIP 1 LIMIT 2"));
        }

        [Fact]
        public void GroupByGroupsOnItsKeysWithTheAggregates()
        {
            // The inner select names the grouping key K1 and the aggregates A1 and A2. The outer
            // select maps them back to city, C2 and C3 and adds the constant C1.
            Assert.Equal("SELECT 1 AS \"C1\", \"T2\".\"K1\" AS \"city\", \"T2\".\"A1\" AS \"C2\", \"T2\".\"A2\" AS \"C3\" FROM " +
                "(SELECT \"Extent1\".\"city\" AS \"K1\", COUNT(\"Extent1\".\"id\") AS \"A1\", MAX(\"Extent1\".\"name\") AS \"A2\" " +
                "FROM \"admin\".\"shop_customers\" AS \"Extent1\" GROUP BY \"Extent1\".\"city\") AS \"T2\"",
                Sql("SELECT c.City, COUNT(c.Id) AS N, MAX(c.Name) AS M FROM ShopEntities.Customers AS c GROUP BY c.City"));
        }

        [Fact]
        public void DistinctAndUnionAllSelectFromTheirInputs()
        {
            // DISTINCT stays in the inner select, so the constant C1 added beside city is part of
            // the distinct row.
            Assert.Equal("SELECT \"T2\".\"C1\" AS \"C1\", \"T2\".\"city\" AS \"city\" FROM (SELECT DISTINCT \"Extent1\".\"city\" AS \"city\", " +
                "1 AS \"C1\" FROM \"admin\".\"shop_customers\" AS \"Extent1\") AS \"T2\"",
                Sql("SELECT DISTINCT c.City FROM ShopEntities.Customers AS c"));
            // Both branches of the UNION ALL are parenthesised, and the outer column takes the
            // first branch's name (name), aliased as C1.
            Assert.Equal("SELECT \"T3\".\"name\" AS \"C1\" FROM ((SELECT \"Extent1\".\"name\" AS \"name\" FROM \"admin\".\"shop_customers\" AS \"Extent1\") " +
                "UNION ALL (SELECT \"Extent2\".\"city\" AS \"city\" FROM \"admin\".\"shop_customers\" AS \"Extent2\")) AS \"T3\"",
                Sql("(SELECT VALUE c.Name FROM ShopEntities.Customers AS c) UNION ALL (SELECT VALUE c.City FROM ShopEntities.Customers AS c)"));
        }

        [Fact]
        public void AValueOfOneRowSelectsWithoutATable()
        {
            // The one-row collection {1} becomes (SELECT 1 AS "X") AS "T1". The EXISTS value
            // becomes a CASE that gives 1, 0 or NULL, using two separate subqueries (Extent2 and
            // Extent3).
            Assert.Equal("SELECT CASE WHEN (NOT (NOT EXISTS (SELECT 1 AS \"C1\" FROM \"admin\".\"shop_customers\" AS \"Extent2\" " +
                "WHERE ((\"Extent2\".\"id\" % 2) = 0)))) THEN 1 WHEN (NOT EXISTS (SELECT 1 AS \"C1\" FROM \"admin\".\"shop_customers\" AS \"Extent3\" " +
                "WHERE ((\"Extent3\".\"id\" % 2) = 0))) THEN 0 ELSE NULL END AS \"C1\" FROM (SELECT 1 AS \"X\") AS \"T1\"",
                Sql("SELECT VALUE EXISTS(SELECT c FROM ShopEntities.Customers AS c WHERE c.Id % 2 = 0) FROM {1} AS x"));
        }

        [Fact]
        public void FunctionsCaseAndCastAreTheServers()
        {
            // Canonical functions become the server's own: ToUpper becomes UPPER, string + becomes
            // ||, Contains becomes POSITION(…) > 0 and Edm.Decimal becomes numeric. A boolean
            // WHERE becomes CASE … = 1.
            Assert.Equal("SELECT \"Extent1\".\"id\" AS \"id\", UPPER(\"Extent1\".\"name\") AS \"C1\", (\"Extent1\".\"name\" || '!') AS \"C2\", " +
                "CASE WHEN (\"Extent1\".\"id\" > 1) THEN 'x' ELSE 'y' END AS \"C3\", CAST(\"Extent1\".\"id\" AS numeric) AS \"C4\" " +
                "FROM \"admin\".\"shop_customers\" AS \"Extent1\" WHERE (CASE WHEN (POSITION('y' IN \"Extent1\".\"city\") > 0) THEN 1 ELSE 0 END = 1)",
                Sql("SELECT ToUpper(c.Name), c.Name + '!', CASE WHEN c.Id > 1 THEN 'x' ELSE 'y' END, CAST(c.Id AS Edm.Decimal) " +
                    "FROM ShopEntities.Customers AS c WHERE Contains(c.City, 'y')"));
        }

        /// <summary>
        /// The SQL of the commands the provider makes while the action runs.
        /// </summary>
        private sealed class SqlTrace : TraceListener
        {
            /// <summary>
            /// Filled only from WriteLine, one entry per traced command, in the order the provider
            /// traces them.
            /// </summary>
            public readonly List<string> Sql = new List<string>();

            /// <summary>
            /// Ignored, so text written without a line end never enters the list.
            /// </summary>
            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
                // The prefix " - Sql = " is nine characters long, so a traced line " - Sql =
                // DELETE …" is stored as "DELETE …".
                if (message.StartsWith(" - Sql = ", StringComparison.Ordinal))
                    Sql.Add(message.Substring(9));
            }
        }

        [Fact]
        public void InsertUpdateAndDeleteTakeTheValuesAsParameters()
        {
            using (VeltalinSqlConnection conn = new VeltalinSqlConnection(m_server.ConnectionString()))
            {
                conn.Open();
                // The tables are dropped and recreated so each run starts empty. Then the fixed
                // keys 1 and 7 cannot collide with rows from an earlier run.
                foreach (string sql in new string[] { "drop table if exists shop_orders", "drop table if exists shop_customers",
                    "create table shop_customers (id integer not null primary key, name varchar(40), city varchar(40))",
                    "create table shop_orders (id integer not null primary key, customer_id integer not null, total numeric(10,2) not null, placed timestamp default current_timestamp not null)" })
                    using (VeltalinSqlCommand cmd = new VeltalinSqlCommand(sql, conn))
                        cmd.ExecuteNonQuery();
            }
            SqlTrace trace = new SqlTrace();
            // Trace.Listeners is process-wide. The finally block removes the listener even when an
            // assertion fails, so other tests do not feed it.
            Trace.Listeners.Add(trace);
            try
            {
                using (ObjectContext shop = EntityModel.Context(m_server.ConnectionString()))
                {
                    ObjectSet<Customer> customers = shop.CreateObjectSet<Customer>();
                    ObjectSet<Order> orders = shop.CreateObjectSet<Order>();
                    Customer customer = new Customer { Id = 1, Name = "O'Neil", City = "Lyon" };
                    Order order = new Order { Id = 7, CustomerId = 1, Total = 2.5m };
                    customers.AddObject(customer);
                    orders.AddObject(order);
                    // Two state entries are saved, the new customer and the new order.
                    Assert.Equal(2, shop.SaveChanges());
                    // The test never sets Placed. It is set here only if the insert's RETURNING
                    // "placed" value is copied back into the entity.
                    Assert.NotEqual(default(DateTime), order.Placed);

                    customer.City = "Graz";
                    order.Total = 3m;
                    // The order is deleted after its Total was changed, so the second save counts
                    // two entries: the customer's update and the order's delete.
                    orders.DeleteObject(order);
                    Assert.Equal(2, shop.SaveChanges());
                    // Single throws unless exactly one customer is left, which also checks that
                    // the update did not duplicate the row.
                    Assert.Equal("Graz", customers.Single().City);
                    Assert.Empty(orders.ToList());
                }
            }
            finally
            {
                Trace.Listeners.Remove(trace);
            }
            // The values arrive as parameters :p0 to :p2; the name O'Neil is not spliced into the
            // text.
            Assert.Contains("INSERT INTO \"admin\".\"shop_customers\" (\"id\", \"name\", \"city\") VALUES (:p0, :p1, :p2)", trace.Sql);
            // The orders insert is wrapped in a WITH … RETURNING so the server-generated placed
            // column comes back as a query result.
            Assert.Contains("WITH \"T1\" AS (INSERT INTO \"admin\".\"shop_orders\" (\"id\", \"customer_id\", \"total\") VALUES (:p0, :p1, :p2) " +
                "RETURNING \"placed\") SELECT \"placed\" FROM \"T1\"", trace.Sql);
            Assert.Contains("UPDATE \"admin\".\"shop_customers\" SET \"city\" = :p0 WHERE (\"id\" = :p1)", trace.Sql);
            Assert.Contains("DELETE FROM \"admin\".\"shop_orders\" WHERE (\"id\" = :p0)", trace.Sql);
        }
    }
}
