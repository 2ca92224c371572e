-- quadeVia 论坛的 SQL Server 数据库：表、ForumDao 调用的存储过程和系统版块（SQL Server 2012 及以上）。
-- 在已创建的数据库 quadeVia 中执行，例如：sqlcmd -S localhost -E -d quadeVia -i schema.sql -f 65001
-- 主题状态 ThreadStatus 以数字保存：1 正常，2 置顶，3 总置顶，4 回收站，5 未审核。
-- 版块和版块中主题分类的主题数 TotalThreads 统计正常、置顶和总置顶的主题。
-- 存储过程的 RETURN 值是调用者转换的状态：0 为成功，失败时为枚举中对应成员的数字。

CREATE TABLE [bx_Forums] (
	[ForumID]             INT IDENTITY(1, 1) NOT NULL PRIMARY KEY,
	[ParentID]            INT            NOT NULL DEFAULT 0,
	[ForumType]           TINYINT        NOT NULL DEFAULT 0,
	[ForumStatus]         TINYINT        NOT NULL DEFAULT 0,
	[CodeName]            NVARCHAR(128)  NOT NULL,
	[ForumName]           NVARCHAR(1024) NOT NULL,
	[Description]         NVARCHAR(MAX)  NULL,
	[Readme]              NTEXT          NULL,
	[LogoUrl]             NVARCHAR(256)  NULL,
	[ThemeID]             NVARCHAR(64)   NULL,
	[Password]            NVARCHAR(64)   NULL,
	[PermissionSchemeID]  INT            NOT NULL DEFAULT 0,
	[PointSchemeID]       INT            NOT NULL DEFAULT 0,
	[ExtendedAttributes]  NTEXT          NULL,
	[ThreadCatalogStatus] TINYINT        NOT NULL DEFAULT 0,
	[ColumnSpan]          TINYINT        NOT NULL DEFAULT 0,
	[SortOrder]           INT            NOT NULL DEFAULT 0,
	[TotalThreads]        INT            NOT NULL DEFAULT 0,
	[TodayPosts]          INT            NOT NULL DEFAULT 0
);

CREATE TABLE [bx_Threads] (
	[ThreadID]        INT IDENTITY(1, 1) NOT NULL PRIMARY KEY,
	[ForumID]         INT           NOT NULL,
	[ThreadCatalogID] INT           NOT NULL DEFAULT 0,
	[ThreadStatus]    TINYINT       NOT NULL DEFAULT 1,
	[ThreadType]      TINYINT       NOT NULL DEFAULT 0,
	[Subject]         NVARCHAR(256) NOT NULL,
	[PostUserID]      INT           NOT NULL,
	[Price]           INT           NOT NULL DEFAULT 0,
	[IsValued]        BIT           NOT NULL DEFAULT 0,
	[TotalViews]      INT           NOT NULL DEFAULT 0,
	[TotalReplies]    INT           NOT NULL DEFAULT 0,
	[CreateDate]      DATETIME      NOT NULL DEFAULT GETDATE(),
	[LastPostDate]    DATETIME      NOT NULL DEFAULT GETDATE()
);

CREATE TABLE [bx_Posts] (
	[PostID]       INT IDENTITY(1, 1) NOT NULL PRIMARY KEY,
	[ThreadID]     INT           NOT NULL,
	[ForumID]      INT           NOT NULL,
	[UserID]       INT           NOT NULL,
	[NickName]     NVARCHAR(50)  NULL,
	[Subject]      NVARCHAR(256) NULL,
	[Content]      NTEXT         NOT NULL,
	[IsApproved]   BIT           NOT NULL DEFAULT 1,
	[LastEditorID] INT           NOT NULL DEFAULT 0,
	[CreateDate]   DATETIME      NOT NULL DEFAULT GETDATE()
);

CREATE TABLE [bx_Users] (
	[UserID]   INT IDENTITY(1, 1) NOT NULL PRIMARY KEY,
	[Username] NVARCHAR(50) NOT NULL,
	[Points]   INT          NOT NULL DEFAULT 0
);

CREATE TABLE [bx_ThreadCatalogs] (
	[ThreadCatalogID]   INT IDENTITY(1, 1) NOT NULL PRIMARY KEY,
	[ThreadCatalogName] NVARCHAR(64)  NOT NULL,
	[LogoUrl]           NVARCHAR(512) NOT NULL DEFAULT ''
);

CREATE TABLE [bx_ThreadCatalogsInForums] (
	[ForumID]         INT NOT NULL,
	[ThreadCatalogID] INT NOT NULL,
	[TotalThreads]    INT NOT NULL DEFAULT 0,
	[SortOrder]       INT NOT NULL DEFAULT 0,
	PRIMARY KEY ([ForumID], [ThreadCatalogID])
);

CREATE TABLE [bx_ShieldedUsers] (
	[ForumID] INT NOT NULL,
	[UserID]  INT NOT NULL,
	PRIMARY KEY ([ForumID], [UserID])
);

CREATE TABLE [bx_OperationLogs] (
	[LogID]         INT IDENTITY(1, 1) NOT NULL PRIMARY KEY,
	[OperatorID]    INT           NOT NULL,
	[OperatorName]  NVARCHAR(50)  NULL,
	[OperatorIP]    VARCHAR(50)   NULL,
	[TargetID]      INT           NOT NULL,
	[OperationType] NVARCHAR(100) NOT NULL,
	[Message]       NTEXT         NULL,
	[CreateDate]    DATETIME      NOT NULL
);
GO

-- 系统版块：-1 回收站，-2 未审核的主题（SystemForum.UnapproveThreads）
SET IDENTITY_INSERT [bx_Forums] ON;
INSERT INTO [bx_Forums]([ForumID], [ParentID], [CodeName], [ForumName]) VALUES(-1, 0, N'RecycleBin', N'回收站');
INSERT INTO [bx_Forums]([ForumID], [ParentID], [CodeName], [ForumName]) VALUES(-2, 0, N'UnapproveThreads', N'未审核的主题');
SET IDENTITY_INSERT [bx_Forums] OFF;
DBCC CHECKIDENT ('bx_Forums', RESEED, 0);
GO

-- 用户 1：默认设置中的管理员。它是表中的第一行，所以ID为1
INSERT INTO [bx_Users]([Username]) VALUES(N'admin');
GO

CREATE PROCEDURE [bx_GetAllForums]
AS
BEGIN
	SET NOCOUNT ON;
	SELECT * FROM [bx_Forums] ORDER BY [ParentID], [SortOrder], [ForumID];
END
GO

-- 重新统计版块的主题数，返回版块
CREATE PROCEDURE [bx_UpdateForumData]
	@ForumID INT
AS
BEGIN
	SET NOCOUNT ON;
	UPDATE [bx_Forums] SET [TotalThreads] = (SELECT COUNT(*) FROM [bx_Threads] WHERE [ForumID] = @ForumID AND [ThreadStatus] IN (1, 2, 3))
		WHERE [ForumID] = @ForumID;
	SELECT * FROM [bx_Forums] WHERE [ForumID] = @ForumID;
END
GO

CREATE PROCEDURE [bx_ResetTodayPosts]
AS
BEGIN
	SET NOCOUNT ON;
	UPDATE [bx_Forums] SET [TodayPosts] = 0;
END
GO

-- 返回 CreateUpdateForumStatus：0 成功，3 DuplicateCodeName，16 InvalidParentID（上级版块不存在）
CREATE PROCEDURE [bx_CreateForum]
	@ParentID INT,
	@ForumType TINYINT,
	@CodeName NVARCHAR(128),
	@ForumName NVARCHAR(1024),
	@Description NVARCHAR(MAX) = NULL,
	@Readme NTEXT = NULL,
	@LogoUrl NVARCHAR(256) = NULL,
	@ThemeID NVARCHAR(64) = NULL,
	@Password NVARCHAR(64) = NULL,
	@PermissionSchemeID INT,
	@PointSchemeID INT,
	@ExtendedAttributes NTEXT,
	@ForumID INT OUTPUT,
	@ThreadCatalogStatus TINYINT,
	@ColumnSpan TINYINT,
	@SortOrder INT
AS
BEGIN
	SET NOCOUNT ON;
	SET @ForumID = 0;
	IF EXISTS(SELECT * FROM [bx_Forums] WHERE [CodeName] = @CodeName)
		RETURN 3;
	IF @ParentID <> 0 AND NOT EXISTS(SELECT * FROM [bx_Forums] WHERE [ForumID] = @ParentID)
		RETURN 16;

	INSERT INTO [bx_Forums]([ParentID], [ForumType], [CodeName], [ForumName], [Description], [Readme], [LogoUrl], [ThemeID], [Password],
		[PermissionSchemeID], [PointSchemeID], [ExtendedAttributes], [ThreadCatalogStatus], [ColumnSpan], [SortOrder])
	VALUES(@ParentID, @ForumType, @CodeName, @ForumName, @Description, @Readme, @LogoUrl, @ThemeID, @Password,
		@PermissionSchemeID, @PointSchemeID, @ExtendedAttributes, @ThreadCatalogStatus, @ColumnSpan, @SortOrder);
	SET @ForumID = SCOPE_IDENTITY();
	RETURN 0;
END
GO

-- 返回 CreateUpdateForumStatus：0 成功，3 DuplicateCodeName，15 NotExists
CREATE PROCEDURE [bx_UpdateForum]
	@ForumType TINYINT,
	@CodeName NVARCHAR(128),
	@ForumName NVARCHAR(1024),
	@Description NVARCHAR(MAX) = NULL,
	@Readme NTEXT = NULL,
	@LogoUrl NVARCHAR(256) = NULL,
	@ThemeID NVARCHAR(64) = NULL,
	@Password NVARCHAR(64) = NULL,
	@PermissionSchemeID INT,
	@PointSchemeID INT,
	@ExtendedAttributes NTEXT,
	@ForumID INT,
	@ThreadCatalogStatus TINYINT,
	@ColumnSpan TINYINT,
	@SortOrder INT
AS
BEGIN
	SET NOCOUNT ON;
	IF NOT EXISTS(SELECT * FROM [bx_Forums] WHERE [ForumID] = @ForumID)
		RETURN 15;
	IF EXISTS(SELECT * FROM [bx_Forums] WHERE [CodeName] = @CodeName AND [ForumID] <> @ForumID)
		RETURN 3;

	UPDATE [bx_Forums] SET [ForumType] = @ForumType, [CodeName] = @CodeName, [ForumName] = @ForumName, [Description] = @Description,
		[Readme] = @Readme, [LogoUrl] = @LogoUrl, [ThemeID] = @ThemeID, [Password] = @Password, [PermissionSchemeID] = @PermissionSchemeID,
		[PointSchemeID] = @PointSchemeID, [ExtendedAttributes] = @ExtendedAttributes, [ThreadCatalogStatus] = @ThreadCatalogStatus,
		[ColumnSpan] = @ColumnSpan, [SortOrder] = @SortOrder
	WHERE [ForumID] = @ForumID;
	RETURN 0;
END
GO

-- 返回 DeleteStatus：0 成功，2 NotExists，3 NotNull（还有子版块或主题）
CREATE PROCEDURE [bx_DeleteForum]
	@ForumID INT
AS
BEGIN
	SET NOCOUNT ON;
	IF NOT EXISTS(SELECT * FROM [bx_Forums] WHERE [ForumID] = @ForumID)
		RETURN 2;
	IF EXISTS(SELECT * FROM [bx_Forums] WHERE [ParentID] = @ForumID) OR EXISTS(SELECT * FROM [bx_Threads] WHERE [ForumID] = @ForumID)
		RETURN 3;

	DELETE FROM [bx_ThreadCatalogsInForums] WHERE [ForumID] = @ForumID;
	DELETE FROM [bx_ShieldedUsers] WHERE [ForumID] = @ForumID;
	DELETE FROM [bx_Forums] WHERE [ForumID] = @ForumID;
	RETURN 0;
END
GO

-- @ForumIdentities 为逗号分隔的版块ID。返回 CreateUpdateForumStatus：0 成功，15 NotExists（没有这些版块）
CREATE PROCEDURE [bx_UpdateForumStatus]
	@ForumIdentities VARCHAR(8000),
	@ForumStatus TINYINT
AS
BEGIN
	SET NOCOUNT ON;
	UPDATE [bx_Forums] SET [ForumStatus] = @ForumStatus
		WHERE ',' + @ForumIdentities + ',' LIKE '%,' + CAST([ForumID] AS VARCHAR(11)) + ',%';
	IF @@ROWCOUNT = 0
		RETURN 15;
	RETURN 0;
END
GO

-- 删除版块中 @DeleteCount 个主题及其帖子，返回实际删除的主题数
CREATE PROCEDURE [bx_DeleteForumThreads]
	@ForumID INT,
	@DeleteCount INT
AS
BEGIN
	SET NOCOUNT ON;
	DECLARE @DeletedCount INT;
	DECLARE @ThreadIDs TABLE ([ThreadID] INT PRIMARY KEY);

	INSERT INTO @ThreadIDs SELECT TOP (@DeleteCount) [ThreadID] FROM [bx_Threads] WHERE [ForumID] = @ForumID ORDER BY [ThreadID];
	DELETE FROM [bx_Posts] WHERE [ThreadID] IN (SELECT [ThreadID] FROM @ThreadIDs);
	DELETE FROM [bx_Threads] WHERE [ThreadID] IN (SELECT [ThreadID] FROM @ThreadIDs);
	SET @DeletedCount = @@ROWCOUNT;

	UPDATE [bx_Forums] SET [TotalThreads] = (SELECT COUNT(*) FROM [bx_Threads] WHERE [ForumID] = @ForumID AND [ThreadStatus] IN (1, 2, 3))
		WHERE [ForumID] = @ForumID;
	UPDATE [bx_ThreadCatalogsInForums] SET [TotalThreads] = (SELECT COUNT(*) FROM [bx_Threads] WHERE [bx_Threads].[ForumID] = @ForumID
		AND [bx_Threads].[ThreadCatalogID] = [bx_ThreadCatalogsInForums].[ThreadCatalogID] AND [ThreadStatus] IN (1, 2, 3))
		WHERE [ForumID] = @ForumID;
	RETURN @DeletedCount;
END
GO

-- 把 @MoveCount 个主题及其帖子移到新版块，返回实际移动的主题数
CREATE PROCEDURE [bx_MoveForumThreads]
	@OldForumID INT,
	@NewForumID INT,
	@MoveCount INT
AS
BEGIN
	SET NOCOUNT ON;
	DECLARE @MovedCount INT;
	DECLARE @ThreadIDs TABLE ([ThreadID] INT PRIMARY KEY);

	INSERT INTO @ThreadIDs SELECT TOP (@MoveCount) [ThreadID] FROM [bx_Threads] WHERE [ForumID] = @OldForumID ORDER BY [ThreadID];
	UPDATE [bx_Threads] SET [ForumID] = @NewForumID WHERE [ThreadID] IN (SELECT [ThreadID] FROM @ThreadIDs);
	SET @MovedCount = @@ROWCOUNT;
	UPDATE [bx_Posts] SET [ForumID] = @NewForumID WHERE [ThreadID] IN (SELECT [ThreadID] FROM @ThreadIDs);

	UPDATE [bx_Forums] SET [TotalThreads] = (SELECT COUNT(*) FROM [bx_Threads] WHERE [bx_Threads].[ForumID] = [bx_Forums].[ForumID] AND [ThreadStatus] IN (1, 2, 3))
		WHERE [ForumID] IN (@OldForumID, @NewForumID);
	UPDATE [bx_ThreadCatalogsInForums] SET [TotalThreads] = (SELECT COUNT(*) FROM [bx_Threads] WHERE [bx_Threads].[ForumID] = [bx_ThreadCatalogsInForums].[ForumID]
		AND [bx_Threads].[ThreadCatalogID] = [bx_ThreadCatalogsInForums].[ThreadCatalogID] AND [ThreadStatus] IN (1, 2, 3))
		WHERE [ForumID] IN (@OldForumID, @NewForumID);
	RETURN @MovedCount;
END
GO

-- 返回 CreateUpdateForumStatus 的数字：0 成功，14 ParentIDIsNotSelf，15 NotExists，16 InvalidParentID（上级版块不存在）
CREATE PROCEDURE [bx_MoveForum]
	@forumID INT,
	@parentID INT
AS
BEGIN
	SET NOCOUNT ON;
	IF NOT EXISTS(SELECT * FROM [bx_Forums] WHERE [ForumID] = @forumID)
		RETURN 15;
	IF @parentID = @forumID
		RETURN 14;
	IF @parentID <> 0 AND NOT EXISTS(SELECT * FROM [bx_Forums] WHERE [ForumID] = @parentID)
		RETURN 16;

	UPDATE [bx_Forums] SET [ParentID] = @parentID WHERE [ForumID] = @forumID;
	RETURN 0;
END
GO

-- 先把同组（@GroupColumn = @GroupID）按现在的顺序（SortOrder，再按ID列）重新编号，再与上一行（@IsUp = 1）或下一行交换排序值 SortOrder。
-- 表名和列名由调用者给出，以 QUOTENAME 引用；值都以参数传入。返回 0 成功，1 没有这一行
CREATE PROCEDURE [bx_Common_UpdateSortOrder]
	@Identity INT,
	@IdentityColumn VARCHAR(256),
	@GroupColumn VARCHAR(256),
	@GroupID INT,
	@TableName VARCHAR(256),
	@IsUp BIT
AS
BEGIN
	SET NOCOUNT ON;
	DECLARE @Sql NVARCHAR(MAX), @Found BIT;

	SET @Sql = N'
DECLARE @SortOrder INT, @OtherID INT, @OtherSortOrder INT;
WITH [Renumbered] AS (SELECT [SortOrder], ROW_NUMBER() OVER (ORDER BY [SortOrder], {I}) AS [RowNumber] FROM {T} WHERE {G} = @GroupID)
UPDATE [Renumbered] SET [SortOrder] = [RowNumber];
SELECT @SortOrder = [SortOrder] FROM {T} WHERE {I} = @Identity AND {G} = @GroupID;
SET @Found = CASE WHEN @SortOrder IS NULL THEN 0 ELSE 1 END;
IF @IsUp = 1
	SELECT TOP 1 @OtherID = {I}, @OtherSortOrder = [SortOrder] FROM {T} WHERE {G} = @GroupID AND [SortOrder] < @SortOrder ORDER BY [SortOrder] DESC;
ELSE
	SELECT TOP 1 @OtherID = {I}, @OtherSortOrder = [SortOrder] FROM {T} WHERE {G} = @GroupID AND [SortOrder] > @SortOrder ORDER BY [SortOrder];
IF @OtherID IS NOT NULL
BEGIN
	UPDATE {T} SET [SortOrder] = @OtherSortOrder WHERE {I} = @Identity AND {G} = @GroupID;
	UPDATE {T} SET [SortOrder] = @SortOrder WHERE {I} = @OtherID AND {G} = @GroupID;
END';
	SET @Sql = REPLACE(REPLACE(REPLACE(@Sql, N'{T}', QUOTENAME(@TableName)), N'{I}', QUOTENAME(@IdentityColumn)), N'{G}', QUOTENAME(@GroupColumn));

	EXEC sp_executesql @Sql, N'@Identity INT, @GroupID INT, @IsUp BIT, @Found BIT OUTPUT', @Identity, @GroupID, @IsUp, @Found OUTPUT;
	IF @Found = 0
		RETURN 1;
	RETURN 0;
END
GO

CREATE PROCEDURE [bx_GetAllThreadCatalogs]
AS
BEGIN
	SET NOCOUNT ON;
	SELECT * FROM [bx_ThreadCatalogs] ORDER BY [ThreadCatalogID];
END
GO

-- 返回 CreateUpdateThreadCatalogStatus：0 成功，4 DuplicateCatalogName
CREATE PROCEDURE [bx_CreateThreadCatalog]
	@ThreadCatalogName NVARCHAR(64),
	@LogoUrl NVARCHAR(512) = ''
AS
BEGIN
	SET NOCOUNT ON;
	IF EXISTS(SELECT * FROM [bx_ThreadCatalogs] WHERE [ThreadCatalogName] = @ThreadCatalogName)
		RETURN 4;

	INSERT INTO [bx_ThreadCatalogs]([ThreadCatalogName], [LogoUrl]) VALUES(@ThreadCatalogName, @LogoUrl);
	RETURN 0;
END
GO

-- 返回 CreateUpdateThreadCatalogStatus：0 成功，4 DuplicateCatalogName
CREATE PROCEDURE [bx_UpdateThreadCatalog]
	@ThreadCatalogID INT,
	@ThreadCatalogName NVARCHAR(64),
	@LogoUrl NVARCHAR(512) = ''
AS
BEGIN
	SET NOCOUNT ON;
	IF EXISTS(SELECT * FROM [bx_ThreadCatalogs] WHERE [ThreadCatalogName] = @ThreadCatalogName AND [ThreadCatalogID] <> @ThreadCatalogID)
		RETURN 4;

	UPDATE [bx_ThreadCatalogs] SET [ThreadCatalogName] = @ThreadCatalogName, [LogoUrl] = @LogoUrl WHERE [ThreadCatalogID] = @ThreadCatalogID;
	RETURN 0;
END
GO

-- 删除主题分类，它的主题成为未分类的（0）。返回 DeleteStatus：0 成功，2 NotExists
CREATE PROCEDURE [bx_DeleteThreadCatalog]
	@ThreadCatalogID INT
AS
BEGIN
	SET NOCOUNT ON;
	IF NOT EXISTS(SELECT * FROM [bx_ThreadCatalogs] WHERE [ThreadCatalogID] = @ThreadCatalogID)
		RETURN 2;

	DELETE FROM [bx_ThreadCatalogsInForums] WHERE [ThreadCatalogID] = @ThreadCatalogID;
	UPDATE [bx_Threads] SET [ThreadCatalogID] = 0 WHERE [ThreadCatalogID] = @ThreadCatalogID;
	DELETE FROM [bx_ThreadCatalogs] WHERE [ThreadCatalogID] = @ThreadCatalogID;
	RETURN 0;
END
GO

-- @ThreadCatalogIDs 和 @SortOrders 为逗号分隔、一一对应的主题分类ID和排序：版块中已有的更新排序，没有的加入。返回 0
CREATE PROCEDURE [bx_AddThreadCatalogToForum]
	@ForumID INT,
	@ThreadCatalogIDs VARCHAR(8000),
	@SortOrders VARCHAR(8000)
AS
BEGIN
	SET NOCOUNT ON;
	DECLARE @IDs VARCHAR(8000), @Orders VARCHAR(8000), @P INT, @Q INT, @ThreadCatalogID INT, @SortOrder INT;
	SET @IDs = @ThreadCatalogIDs + ',';
	SET @Orders = @SortOrders + ',';

	WHILE CHARINDEX(',', @IDs) > 1
	BEGIN
		SET @P = CHARINDEX(',', @IDs);
		SET @Q = CHARINDEX(',', @Orders);
		SET @ThreadCatalogID = CAST(LEFT(@IDs, @P - 1) AS INT);
		SET @SortOrder = CAST(LEFT(@Orders, @Q - 1) AS INT);

		IF EXISTS(SELECT * FROM [bx_ThreadCatalogsInForums] WHERE [ForumID] = @ForumID AND [ThreadCatalogID] = @ThreadCatalogID)
			UPDATE [bx_ThreadCatalogsInForums] SET [SortOrder] = @SortOrder WHERE [ForumID] = @ForumID AND [ThreadCatalogID] = @ThreadCatalogID;
		ELSE
			INSERT INTO [bx_ThreadCatalogsInForums]([ForumID], [ThreadCatalogID], [TotalThreads], [SortOrder])
			SELECT @ForumID, @ThreadCatalogID, COUNT(*), @SortOrder FROM [bx_Threads]
			WHERE [ForumID] = @ForumID AND [ThreadCatalogID] = @ThreadCatalogID AND [ThreadStatus] IN (1, 2, 3);

		SET @IDs = SUBSTRING(@IDs, @P + 1, 8000);
		SET @Orders = SUBSTRING(@Orders, @Q + 1, 8000);
	END
	RETURN 0;
END
GO

-- 返回 DeleteStatus 的数字：0 成功，2 NotExists（版块中没有这个主题分类）
CREATE PROCEDURE [bx_RemoveThreadCatalogFromForum]
	@ForumID INT,
	@ThreadCatalogID INT
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM [bx_ThreadCatalogsInForums] WHERE [ForumID] = @ForumID AND [ThreadCatalogID] = @ThreadCatalogID;
	IF @@ROWCOUNT = 0
		RETURN 2;
	RETURN 0;
END
GO

-- 使用主题分类的版块改为 @ForumIDs（逗号分隔的版块ID）中的版块。返回 0
CREATE PROCEDURE [bx_UpdateForumsInThreadCatalog]
	@ThreadCatalogID INT,
	@ForumIDs VARCHAR(8000)
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM [bx_ThreadCatalogsInForums] WHERE [ThreadCatalogID] = @ThreadCatalogID
		AND ',' + @ForumIDs + ',' NOT LIKE '%,' + CAST([ForumID] AS VARCHAR(11)) + ',%';

	INSERT INTO [bx_ThreadCatalogsInForums]([ForumID], [ThreadCatalogID], [TotalThreads], [SortOrder])
	SELECT f.[ForumID], @ThreadCatalogID,
		(SELECT COUNT(*) FROM [bx_Threads] t WHERE t.[ForumID] = f.[ForumID] AND t.[ThreadCatalogID] = @ThreadCatalogID AND t.[ThreadStatus] IN (1, 2, 3)), 0
	FROM [bx_Forums] f
	WHERE ',' + @ForumIDs + ',' LIKE '%,' + CAST(f.[ForumID] AS VARCHAR(11)) + ',%'
		AND NOT EXISTS(SELECT * FROM [bx_ThreadCatalogsInForums] c WHERE c.[ForumID] = f.[ForumID] AND c.[ThreadCatalogID] = @ThreadCatalogID);
	RETURN 0;
END
GO

CREATE PROCEDURE [bx_GetThreadCatalogForumIDs]
	@ThreadCatalogID INT
AS
BEGIN
	SET NOCOUNT ON;
	SELECT [ForumID] FROM [bx_ThreadCatalogsInForums] WHERE [ThreadCatalogID] = @ThreadCatalogID ORDER BY [ForumID];
END
GO

CREATE PROCEDURE [bx_GetThreadCatalogsInForums]
AS
BEGIN
	SET NOCOUNT ON;
	SELECT [ForumID], [ThreadCatalogID], [TotalThreads], [SortOrder] FROM [bx_ThreadCatalogsInForums] ORDER BY [ForumID], [SortOrder];
END
GO

-- 重新统计版块中主题分类的主题数
CREATE PROCEDURE [bx_UpdateForumThreadCatalogsData]
	@ForumID INT,
	@ThreadCatalogID INT
AS
BEGIN
	SET NOCOUNT ON;
	UPDATE [bx_ThreadCatalogsInForums] SET [TotalThreads] = (SELECT COUNT(*) FROM [bx_Threads]
		WHERE [ForumID] = @ForumID AND [ThreadCatalogID] = @ThreadCatalogID AND [ThreadStatus] IN (1, 2, 3))
	WHERE [ForumID] = @ForumID AND [ThreadCatalogID] = @ThreadCatalogID;
END
GO

CREATE PROCEDURE [bx_DeleteForumThreadCatalog]
	@ForumID INT,
	@ThreadCatalogID INT
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM [bx_ThreadCatalogsInForums] WHERE [ForumID] = @ForumID AND [ThreadCatalogID] = @ThreadCatalogID;
END
GO
