-- Schema of the XBRL program's database (xbrl.db beside the program), with the lookup rows its forms list.
CREATE TABLE EvnolixXDocument (
    FileName TEXT PRIMARY KEY,
    UploadFileName TEXT,
    UploadDateTime TEXT
);
CREATE TABLE FilingDataDisplay (
    FilingDataDisplayId TEXT PRIMARY KEY,
    FilingDataDisplayDesc TEXT,
    MainFilerId TEXT
);
CREATE TABLE AccountValueCode (
    ValueId INTEGER PRIMARY KEY,
    ValueDesc TEXT,
    TypeId INTEGER
);
CREATE TABLE Period (
    PeriodCode TEXT,
    ValueId INTEGER REFERENCES AccountValueCode (ValueId)
);
CREATE TABLE FilingData (
    FilingDataId TEXT PRIMARY KEY,
    FilingDataLabel TEXT,
    FilingDataDisplayId TEXT,
    ValueId INTEGER,
    FilingDataDecimals TEXT,
    FilingDataReference TEXT,
    FilingDataElement TEXT,
    FilingDataListId TEXT,
    FilingDataDefinition TEXT,
    FilingDataPeriodType TEXT,
    FilingDataBalance INTEGER
);
INSERT INTO AccountValueCode (ValueId, ValueDesc, TypeId) VALUES (1, 'Positive', 1), (2, 'Negative', 1), (3, 'Debit', 2), (4, 'Credit', 2);
INSERT INTO Period (PeriodCode, ValueId) VALUES ('EOT', 3), ('EOT', 4);
