using System;

namespace Bramelor.Data
{
    /// <summary>
    /// Handles an attribute on an intercepted member before and after the member's call; the
    /// parameters passed by reference are the call's arguments.
    /// </summary>
    public interface IExtensionProcessor
    {
        void OnBeforeHandler(object hostClass, Attribute attribute, Member member, IInterceptor chain, ref object[] parameters);

        void OnAfterHandler(object hostClass, Attribute attribute, Member member, object returnValue, ref object[] parameters);
    }

    /// <summary>
    /// The chain of handlers an intercepted call passes through.
    /// </summary>
    public interface IInterceptor
    {
    }

    /// <summary>
    /// The intercepted member handed to an IExtensionProcessor.
    /// </summary>
    public class Member
    {
    }
}
