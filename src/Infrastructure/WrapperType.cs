/*
 * Names the two value kinds a wrapped value can hold.
 */
namespace JALRERIX.Infrastructure.WrapperDef
{
    /// <summary>
    /// 值类型
    /// </summary>
    public enum WrapperType
    {
        Int,
        BooleanType,
    }
}
