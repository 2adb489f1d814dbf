/*
 * Holds one project's settings: file paths of the equipment, workstation and task databases, the
 * host and port of the background socket service, and the project type. Each connection string is
 * built from its path on every read, so setting a path is enough to change it. GetSourceScope maps
 * a connection string back to a scope by comparing it with these built strings.
 * ChangeSocketConfiguration is the only way to change host and port after construction.
 */
namespace JALRERIX.Entity
{
    /// <summary>
    /// 数据库信息
    /// </summary>
    public class DatabaseInfo
    {
        /// <summary>
        /// 设备数据库连接字符串
        /// </summary>
        public string EquipmentConnectionString
        {
            get
            {
                // An empty or null path yields an empty string rather than a bare prefix; a path
                // of equip.db gives data source=equip.db.
                if (string.IsNullOrEmpty(EquipmentPath))
                {
                    return "";
                }
                return "data source=" + EquipmentPath;
            }
        }

        /// <summary>
        /// 设备数据库路径
        /// </summary>
        public string EquipmentPath { get; set; }

        /// <summary>
        /// 工作站数据库连接字符串
        /// </summary>
        public string WorkstationConnectionString
        {
            get
            {
                if (string.IsNullOrEmpty(WorkstationPath))
                {
                    return "";
                }
                return "data source=" + WorkstationPath;
            }
        }

        /// <summary>
        /// 工作站数据库路径
        /// </summary>
        public string WorkstationPath { get; set; }

        /// <summary>
        /// 任务数据库连接字符串
        /// </summary>
        public string TaskConnectionString
        {
            get
            {
                if (string.IsNullOrEmpty(TaskPath))
                {
                    return "";
                }

                return "data source=" + TaskPath;
            }
        }

        /// <summary>
        /// 任务数据库路径
        /// </summary>
        public string TaskPath { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IpAddress { get; private set; }

        /// <summary>
        /// 端口
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// 网络id
        /// </summary>
        public string NetworkId
        {
            get
            {
                // Without an address the id is empty even if a port is set; otherwise the two are
                // joined by a dash, so host and 9000 give host-9000.
                if (string.IsNullOrEmpty(IpAddress))
                {
                    return "";
                }
                return string.Format("{0}-{1}", IpAddress, Port);
            }
        }

        /// <summary>
        /// 项目类型
        /// </summary>
        public ProjectType ProjectType { get; private set; }

        /// <summary>
        /// 构造
        /// </summary>
        public DatabaseInfo(ProjectType projectType, string ipAddress, int port)
        {
            // Paths start empty, so all three connection strings start empty until a path is set.
            EquipmentPath = "";
            WorkstationPath = "";
            TaskPath = "";
            IpAddress = ipAddress;
            Port = port;
            ProjectType = projectType;
        }

        /// <summary>
        /// 数据范围
        /// </summary>
        /// <param name="connectionString">数据库的连接字符串</param>
        public SourceScope GetSourceScope(string connectionString)
        {
            // Equipment is checked first, so when its path is empty an empty string matches
            // Equipment; any string matching neither of the first two falls through to Task.
            if (connectionString == EquipmentConnectionString)
            {
                return SourceScope.Equipment;
            }
            if (connectionString == WorkstationConnectionString)
            {
                return SourceScope.Station;
            }
            return SourceScope.Task;
        }

        /// <summary>
        /// 修改后台Socket服务的配置
        /// </summary>
        public void ChangeSocketConfiguration(string ipAddress, int port)
        {
            // NetworkId is computed on each read, so it reflects these new values at once.
            IpAddress = ipAddress;
            Port = port;
        }
    }
}
