-- Sessions: Mono's SQL session store (Web.config sessionState mode="SQLServer"); SessionItems holds the items base64-encoded.

CREATE TABLE IF NOT EXISTS [Sessions] (
    [SessionId] VARCHAR(88) NOT NULL,
    [ApplicationName] VARCHAR(255) NOT NULL,
    [Created] DATETIME NOT NULL,
    [Expires] DATETIME NOT NULL,
    [LockDate] DATETIME NOT NULL,
    [LockId] INT NOT NULL,
    [Timeout] INT NOT NULL,
    [Locked] TINYINT(1) NOT NULL,
    [SessionItems] LONGTEXT,
    [Flags] INT NOT NULL,
    PRIMARY KEY ([SessionId], [ApplicationName])
);
