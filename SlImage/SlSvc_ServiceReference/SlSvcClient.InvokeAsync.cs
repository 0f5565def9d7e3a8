namespace SlImage.SlSvc_ServiceReference {
    using System.ServiceModel;
    using System.Threading;
    
    
    public partial class SlSvcClient {
        
        /// <summary>
        /// Runs each completion through the calling thread's synchronization context, as ClientBase
        /// does in Silverlight; Mono's ClientBase runs it on a pool thread. Mono's channel also opens
        /// itself on every call that finds it unopened, so two calls at once fail: it is opened here
        /// first, except by OpenAsync.
        /// </summary>
        new void InvokeAsync(BeginOperationDelegate beginOperationDelegate, object[] inValues, EndOperationDelegate endOperationDelegate, SendOrPostCallback operationCompletedCallback, object userState) {
            if (this.State == CommunicationState.Created && beginOperationDelegate != this.onBeginOpenDelegate) {
                this.Open();
            }
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            base.InvokeAsync(beginOperationDelegate, inValues, endOperationDelegate, state => context.Post(operationCompletedCallback, state), userState);
        }
    }
}
