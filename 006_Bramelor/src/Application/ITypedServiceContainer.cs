/*
 * Adds generic forms of the System.ComponentModel.Design service container, so a service is added,
 * fetched or removed by its type parameter rather than by a Type argument.
 */
using System;
using System.ComponentModel.Design;

namespace Bramelor.Application
{
    public interface ITypedServiceProvider : IServiceProvider
    {
        TService GetService<TService>() where TService : class;
    }

    public interface ITypedServiceContainer : IServiceContainer, ITypedServiceProvider
    {
        void AddService<TType>(ServiceCreatorCallback callback);
        void AddService<TType>(object serviceInstance);
        /// <summary>
        /// As in IServiceContainer, promote asks that the service be passed up to a parent
        /// container.
        /// </summary>
        void AddService<TType>(ServiceCreatorCallback callback, bool promote);
        void AddService<TType>(object serviceInstance, bool promote);
        void RemoveService<TType>();
        void RemoveService<TType>(bool promote);
    }

    public interface IQueryService
    {
        ITypedServiceProvider ServiceProvider { get; }
    }
}
