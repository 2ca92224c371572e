/*
 * Success is fixed at 0 and every later member takes the next integer in declaration order, so
 * inserting a member in the middle shifts the values of all that follow. UnknownError is 1,
 * CanNotSplitPoll is 25 and NoPermissionJudgementThread ends the list at 29.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 主题操作的结果状态
    /// </summary>
    public enum ActionStatus
    {
        Success = 0,
        UnknownError,
        NoPermissionRestoreOwnThread,
        NoPermissionRestoreAnyThread,
        NoPermissionMoveThread,
        NoPermissionJoinThread,
        NoPermissionSplitThread,
        NoPermissionSetThreadSubjectStyle,
        NoPermissionLockOwnThread,
        NoPermissionLockAnyThread,
        NoPermissionUnLockOwnThread,
        NoPermissionUnLockAnyThread,
        NoPermissionSetThreadsUp,
        NoPermissionSetThreadsValued,
        NoPermissionSetThreadsUnValued,
        NoPermissionStickOwnThreads,
        NoPermissionGlobalStickOwnThreads,
        NoPermissionStickAnyThreads,
        NoPermissionGlobalStickAnyThreads,
        NoPermissionUnstickOwnThreads,
        NoPermissionUnGlobalStickOwnThreads,
        NoPermissionUnGlobalStickAnyThreads,
        NoPermissionUnstickAnyThreads,
        NoPermissionRecycleOwnThread,
        NoPermissionRecycleAnyThread,
        CanNotSplitPoll,
        InvalidPostCount,
        InvalidSubject,
        InvalidSubjectLength,
        NoPermissionJudgementThread
    }
}
