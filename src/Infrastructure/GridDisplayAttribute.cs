/*
 * Declares the column kinds and the property attribute that marks a property as a grid column; the
 * tests treat any settable property carrying GridDisplayAttribute as a column that edits log and
 * clones copy.
 */
using System;

namespace JALRERIX.Infrastructure
{
    /// <summary>
    /// 表格列类型
    /// </summary>
    public enum GridColumnType
    {
        None,
        Bool,
        CheckBox,
        Enum,
        ExtendAttribute,
        ReadOnly,
        String,
        Text,
        TextBox,
        Textlabel,
        VarcharColumn,
    }

    /// <summary>
    /// 表格显示属性：DisplayName is a key resolved through LanguageHelper.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridDisplayAttribute : Attribute
    {
        public string DisplayName { get; set; }

        public int Order { get; set; }

        public bool Visible { get; set; }

        public GridColumnType ColumnType { get; set; }
    }
}
