/*
 * Callback types for trying several URLs: one receives the request that succeeded, the other
 * receives all the failed requests.
 */
using System.Collections.Generic;
using UnityEngine;

// TryAllUrls 的回调：一个地址成功 / 所有地址都失败
public delegate void OneSuccessedHandler(WWW www);
public delegate void AllFailedHandler(List<WWW> www);
