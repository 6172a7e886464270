/// <summary>
/// Callback that is given the HttpRequest that finished.
/// </summary>
public delegate void OnHttpRequestFinish(HttpRequest request);
