/*
 * Declares a generic callback delegate that receives an AmazonCognitoIdentityResult wrapping a
 * response of type TResponse.
 */
namespace Amazon.CognitoIdentity
{
    public delegate void AmazonCognitoIdentityCallback<TResponse>(AmazonCognitoIdentityResult<TResponse> result);
}
