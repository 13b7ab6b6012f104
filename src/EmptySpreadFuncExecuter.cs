/*
 * A do-nothing ISpreadFuncsExecuter: properties only store what is set, the hooks are empty, and
 * GetFuncData returns null for any function, so functions bound to it evaluate to null. Every
 * method is virtual, so a subclass can supply just the behaviour it needs.
 */
using Lanralin.Core;

namespace Lanralin.SpreadSheet
{
    public class EmptySpreadFuncExecuter : ISpreadFuncsExecuter
    {
        #region ISpreadFuncsExecuter Members

        public Item ActiveItem { get; set; }

        public virtual void BeforeRecalc()
        {
        }

        public virtual object GetFuncData(string func, string cellContext, object[] args)
        {
            return null;
        }

        public Context ActiveContext { get; set; }

        public string UserPseudoKind { get; set; }  //用户自定义的类型: 内部, 估值 等

        public virtual void ClearData()
        {
        }

        public int NANum { get; set; }
        public bool SupportNaNo { get; set; }

        #endregion
    }
}
