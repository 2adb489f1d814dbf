namespace JALRERIX.Entity
{
    /// <summary>
    /// 属性数据
    /// </summary>
    public interface IPropertyData
    {
        /// <summary>
        /// 属性更新日志
        /// </summary>
        LogSettingInfo PropertyUpdatedLog { get; }
    }
}
