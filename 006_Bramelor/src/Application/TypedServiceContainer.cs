/*
 * Adds generic overloads to ServiceContainer that use the type argument as the key, so
 * AddService<T>(x) and GetService<T>() match on the same Type. The promote overloads pass the flag
 * to the base container, which can forward the call to a parent provider.
 */
using System.ComponentModel.Design;

namespace Bramelor.Application
{
    public class TypedServiceContainer : ServiceContainer, ITypedServiceContainer
    {
        public TypedServiceContainer()
        {
        }

        /// <summary>
        /// The given provider becomes the parent that the base container consults and promotes to.
        /// </summary>
        public TypedServiceContainer(ITypedServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        #region ITypedServiceContainer Members

        public void AddService<TType>(ServiceCreatorCallback callback)
        {
            this.AddService(typeof(TType), callback);
        }

        public void AddService<TType>(object serviceInstance)
        {
            this.AddService(typeof(TType), serviceInstance);
        }

        public void AddService<TType>(ServiceCreatorCallback callback, bool promote)
        {
            this.AddService(typeof(TType), callback, promote);
        }

        public void AddService<TType>(object serviceInstance, bool promote)
        {
            this.AddService(typeof(TType), serviceInstance, promote);
        }

        public void RemoveService<TType>()
        {
            this.RemoveService(typeof(TType));
        }

        public void RemoveService<TType>(bool promote)
        {
            this.RemoveService(typeof(TType), promote);
        }

        public TService GetService<TService>() where TService : class
        {
            // The as cast gives null instead of throwing when nothing is registered or the
            // instance does not cast.
            return this.GetService(typeof(TService)) as TService;
        }

        #endregion
    }
}
