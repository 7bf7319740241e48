#!/usr/bin/env bash
# Builds everything, starts the ASP.NET host for the page tests, runs all tests, stops the host.
set -e
cd "$(dirname "$0")"
dotnet build WebForm1.slnx
./serve.sh start
trap './serve.sh stop' EXIT
dotnet test WebForm1.slnx --no-build
