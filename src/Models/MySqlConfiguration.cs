using System.Data.Entity;
using MySql.Data.Entity;

namespace MvcApplication3.Models
{
    // MariaDB stands in for SQL Server: the execution strategy buffers each result, since the
    // repositories query while they enumerate another query; the tables come from schema.sql
    public class MySqlConfiguration : MySqlEFConfiguration
    {
        public MySqlConfiguration()
        {
            SetExecutionStrategy("MySql.Data.MySqlClient", () => new MySqlExecutionStrategy());
            SetDatabaseInitializer<ElearningDataBaseEntities4>(null);
        }
    }
}
