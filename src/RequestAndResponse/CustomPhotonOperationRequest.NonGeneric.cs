/*
 * Operation request that stores typed contracts in its parameter dictionary under two keys. The
 * Response key holds the request contract and the ChangedProperties key holds a DTO. Each setter
 * pairs with the getter that uses the same key, so a value stored by SetParameters is read back by
 * GetResponseFromParameters.
 */
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Types.Interfaces;
using System.Collections.Generic;

namespace Sellerix.Protocol.Photon.RequestAndResponse
{
    public class CustomPhotonOperationRequest : CustomPhotonOperation, IOperationRequest
    {
        public CustomPhotonOperationRequest() { }

        public CustomPhotonOperationRequest(byte operationCode) : base(operationCode) { }

        public CustomPhotonOperationRequest(byte operationCode, IBaseRequest dataContract) : base(operationCode)
        {
            SetParameters(dataContract);
        }

        public CustomPhotonOperationRequest(byte operationCode, Dictionary<byte, byte[]> parameters)
            : base(operationCode, parameters)
        { }

        public CustomPhotonOperationRequest(byte operationCode, Dictionary<byte, object> parameters)
            : base(operationCode, parameters) { }

        #region Request and changed-properties parameters

        /// <summary>
        /// Request contracts go under the Response key, and a later call replaces the earlier value
        /// only if the base AddToParameters overwrites.
        /// </summary>
        public void SetParameters<T>(T dataContract) where T : IBaseRequest
        {
            AddToParameters(dataContract, (int)OperationParameters.Response);
        }

        /// <summary>
        /// Writes only the ChangedProperties key; read it back with GetChangedFromParameters.
        /// </summary>
        public void AddToParameters<T>(T dataContract) where T : IBaseDTO
        {
            AddToParameters(dataContract, (int)OperationParameters.ChangedProperties);
        }

        public T GetResponseFromParameters<T>() where T : IBaseRequest
        {
            return GetFromParameters<T>((int)OperationParameters.Response);
        }

        public T GetChangedFromParameters<T>() where T : IBaseDTO
        {
            return GetFromParameters<T>((int)OperationParameters.ChangedProperties);
        }

        #endregion

        public override string ToString()
        {
            // A null Parameters dictionary reports zero, giving for example "[OperationCode=5,
            // Parameters=0]".
            var parametersCount = Parameters?.Count ?? 0;

            return $"[OperationCode={OperationCode}, Parameters={parametersCount}]";
        }
    }
}
