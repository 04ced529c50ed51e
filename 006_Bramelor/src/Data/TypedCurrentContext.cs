using System;

namespace Bramelor.Data
{
    /// <summary>
    /// Класс используется в паре с Bramelor.Data.ICurrentContext
    /// вызов Get<ContextType>() получает текущий контекст, вызов SetAsCurrent
    /// эксклюзивно получает доступ к типизированному контексту.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class TypedCurrentContext<T> where T : ICurrentContext<T>, new()
    {
        /// <summary>
        /// A generic static field has one copy for each closed type T, so each context type keeps
        /// its own instance.
        /// </summary>
        private static T Current;

        /// <summary>
        /// Получить один экземпляр типизированного контекста.
        /// </summary>
        /// <returns></returns>
        public static T Get()
        {
            // The instance is created on the first call. Later calls check that its Type matches
            // T's full name and throw TypedCurrentContextException if it does not.
            if (Current == null)
            {
                Current = new T();
            }
            else if (Current.Type != typeof(T).FullName)
            {
                throw new TypedCurrentContextException("Fatal error! Exist current context was wrong type '{0}' but '{1}'".Args(Current.Type, typeof(T).FullName));
            }
            return Current;
        }

        /// <summary>
        /// Позволяет получить единственный примерник типизированного контекста.
        /// </summary>
        public static void SetAsOnly()
        {
            if (Current == null)
            {
                Current = new T();
            }

            // SetAs runs on every call, even when the instance already existed.
            Current.SetAs();
        }
    }
}
