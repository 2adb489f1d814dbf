using System;
using JALRERIX.Entity;

namespace JALRERIX.Entity.Example
{
    /// <summary>
    /// Edits a user the way a calling program does: BeginEdit, change, EndEdit, then saves the
    /// audit log; a second edit is undone with CancelEdit.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            UserInfo user = new UserInfo { Name = "operator", Level = UserLevel.Operator };

            user.BeginEdit(OperationType.Edit);
            user.Name = args.Length > 0 ? args[0] : "engineer";
            user.Level = UserLevel.Engineer;
            user.EndEdit();

            LogSettingInfo log = user.PropertyUpdatedLog;
            Console.WriteLine("{0} {1} {2}", log.TableName, log.BusinessName, log.PrimaryKey);
            foreach (LogSettingDetailInfo detail in log.DetailList)
            {
                Console.WriteLine("  {0} ({1}): {2} -> {3}", detail.ColumnName, detail.ColumnAlias, detail.OldValue, detail.NewValue);
            }

            user.BeginEdit(OperationType.Edit);
            user.Name = "someone else";
            user.CancelEdit();
            Console.WriteLine("after CancelEdit: Name = {0}", user.Name);
        }
    }
}
