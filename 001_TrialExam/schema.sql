-- The exam database that TrialExamCommon's DAOs read and write.
-- Times are in milliseconds; flags are the text 'True' or 'False'; content and exposition are RTF.
CREATE TABLE config (
    config_id INTEGER PRIMARY KEY,
    exposition1 TEXT,
    exposition2 TEXT,
    title TEXT,
    create_time TEXT,
    last_update_time TEXT
);
CREATE TABLE course (
    course_id INTEGER PRIMARY KEY,
    name TEXT NOT NULL,
    comment TEXT NOT NULL DEFAULT '',
    timer INTEGER NOT NULL DEFAULT 0,
    random TEXT NOT NULL DEFAULT 'False',
    remain_time INTEGER,
    status INTEGER,
    create_time TEXT,
    last_update_time TEXT
);
CREATE TABLE category (
    category_id INTEGER PRIMARY KEY,
    order_index INTEGER NOT NULL,
    name TEXT NOT NULL,
    comment TEXT NOT NULL DEFAULT '',
    note TEXT NOT NULL DEFAULT '',
    create_time TEXT,
    last_update_time TEXT
);
CREATE TABLE question (
    question_id INTEGER PRIMARY KEY,
    order_index INTEGER NOT NULL,
    category_id INTEGER NOT NULL,
    title TEXT NOT NULL DEFAULT '',
    content TEXT NOT NULL,
    exposition TEXT NOT NULL,
    type INTEGER NOT NULL,
    create_time TEXT,
    last_update_time TEXT
);
CREATE TABLE solution (
    solution_id INTEGER PRIMARY KEY,
    question_id INTEGER NOT NULL,
    order_index INTEGER NOT NULL,
    is_richtext TEXT NOT NULL DEFAULT 'False',
    content TEXT NOT NULL,
    check_uplow TEXT NOT NULL DEFAULT 'False',
    rightness TEXT NOT NULL DEFAULT 'False',
    create_time TEXT,
    last_update_time TEXT
);
CREATE TABLE course_qa_mapping (
    course_id INTEGER NOT NULL,
    question_id INTEGER NOT NULL
);
